using UnityEngine;

public class GarageBackButton : MonoBehaviour
{

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
   
    }


    void backToMenu()
    {
        LoadingScreen.play = true;
        // Saves preferences before leaving so garage changes are kept across the scene load.
        PlayerPrefs.Save();
        Application.LoadLevelAsync("mainMenufinal"); //loader game
    }

}
