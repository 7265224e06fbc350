/*
 * Seeds PlayerPrefs with default upgrade levels, prices, money, player level and lifetime
 * counters. Each key is written only when absent, so stored progress survives later launches. The
 * static done flag is cleared at the start of Start and set at its end, and the menu buttons wait
 * for it before sliding in.
 */
using UnityEngine;

public class LoadingData : MonoBehaviour {

    public int intailTotalMoney;
    public int PlayerLevel;
    /// <summary>
    /// The menu buttons read this flag and do not move while it is false.
    /// </summary>
    public static bool done;
    public bool reset;


    void Start ()
    {

        // Cleared first because a static value keeps the true left by an earlier load of this
        // scene.
        done = false;

        if (!PlayerPrefs.HasKey("firstTimePlay"))
        {
            // Without the firstTimePlay marker, every stored key is wiped so the defaults below
            // start from empty. The marker is set later in this method, so later launches skip the
            // wipe.
            PlayerPrefs.DeleteAll();


        }









        // Each upgrade part starts at level 1.
        if (!PlayerPrefs.HasKey("EngineLevel"))
        {
            PlayerPrefs.SetInt("EngineLevel", 1);
            Debug.Log(" EngineLevel");
        }
        if (!PlayerPrefs.HasKey("IntakeLevel"))
        {
            PlayerPrefs.SetInt("IntakeLevel", 1);
            Debug.Log(" IntakeLevel");
        }
        if (!PlayerPrefs.HasKey("NosLevel"))
        {
            PlayerPrefs.SetInt("NosLevel", 1);
            Debug.Log(" NosLevel");
        }
        if (!PlayerPrefs.HasKey("TurboLevel"))
        {
            PlayerPrefs.SetInt("TurboLevel", 1);
            Debug.Log(" TurboLevel");
        }
        if (!PlayerPrefs.HasKey("WheelLevel"))
        {
            PlayerPrefs.SetInt("WheelLevel", 1);
            Debug.Log(" WheelLevel");
        }
        //*************************************************
        if (!PlayerPrefs.HasKey("EngineRs"))
        {
            // Starting upgrade prices are 3000 for each part except NosRs, which is 5000.
            PlayerPrefs.SetInt("EngineRs", 3000);
            Debug.Log(" EngineRs");
        }
        if (!PlayerPrefs.HasKey("IntakeRs"))
        {
            PlayerPrefs.SetInt("IntakeRs", 3000);
            Debug.Log(" IntakeRs");
        }
        if (!PlayerPrefs.HasKey("NosRs"))
        {
            PlayerPrefs.SetInt("NosRs", 5000);
            Debug.Log(" NosRs");
        }
        if (!PlayerPrefs.HasKey("TurboRs"))
        {
            PlayerPrefs.SetInt("TurboRs", 3000);
            Debug.Log(" TurboRs");
        }
        if (!PlayerPrefs.HasKey("WheelRs"))
        {
            PlayerPrefs.SetInt("WheelRs", 3000);
            Debug.Log(" WheelRs");
        }
        if (!PlayerPrefs.HasKey("totalMoney"))
        {
            // Starting money comes from the inspector value intailTotalMoney, which also seeds
            // totalMoneyEarned below.
            PlayerPrefs.SetInt("totalMoney", intailTotalMoney);
            Debug.Log(" totalMoney");
        }
        if (!PlayerPrefs.HasKey("firstTimePlay"))
        {
            PlayerPrefs.SetString("firstTimePlay", "true");
           
        }
        if (!PlayerPrefs.HasKey("PlayerLevel"))
        {
            // The default player level also comes from the inspector field.
            PlayerPrefs.SetInt("PlayerLevel", PlayerLevel);
        }


        if (!PlayerPrefs.HasKey("totalPshifts"))
        {
            // Lifetime counters start at zero.
            PlayerPrefs.SetInt("totalPshifts", 0);
            Debug.Log(" totalPshifts");
        }
        if (!PlayerPrefs.HasKey("totalRaces"))
        {
            PlayerPrefs.SetInt("totalRaces", 0);
            Debug.Log(" totalRaces");
        }
        if (!PlayerPrefs.HasKey("totalRacesWon"))
        {
            PlayerPrefs.SetInt("totalRacesWon", 0);
            Debug.Log(" totalRacesWon");
        }
        if (!PlayerPrefs.HasKey("totalUpgrades"))
        {
            PlayerPrefs.SetInt("totalUpgrades", 0);
            Debug.Log(" totalUpgrades");
        }
        if (!PlayerPrefs.HasKey("totalMoneyEarned"))
        {
            PlayerPrefs.SetInt("totalMoneyEarned", intailTotalMoney);
            Debug.Log(" totalMoneyEarned");
        }
        if (!PlayerPrefs.HasKey("tutorialShow"))
        {
            PlayerPrefs.SetInt("tutorialShow", 0);
            Debug.Log(" tutorialShow");
        }

        
        // Unlike the keys above, these two are overwritten with 0 on every launch.
        PlayerPrefs.SetInt("skipUser", 0);
        Debug.Log("skipUser");

        PlayerPrefs.SetInt("tutorialShowOnLaunch", 0);
        Debug.Log(" tutorialShowOnLaunch");
        // Set last, so the buttons start moving only after every default has been written.
        done = true;

    }

    // Update is called once per frame
    void Update ()
    {
    }
}
