/*
 * Starts with its background hidden. When any script sets static play, the next Update shows the
 * background, calls StartLoading on this object's Loading component and clears the flag, so it
 * fires once.
 */
using UnityEngine;

public class LoadingScreen : MonoBehaviour {

    Loading loadingComp;
    public GameObject bg;
    public static bool play;
    // Use this for initialization
    void Start () {
        play = false;
        bg.SetActive(false);
        if (!loadingComp)
            loadingComp = gameObject.GetComponent<Loading>();


    }
    
    // Update is called once per frame
    void Update () {

        if (play==true)
        {
            bg.SetActive(true);
            loadingComp.StartLoading();
            play = false;
        }

	}
}
