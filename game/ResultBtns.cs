using UnityEngine;

public class ResultBtns : MonoBehaviour {

	// Use this for initialization
	void Start () {

    }
	
	// Update is called once per frame
	void Update () {
   
	}


    void restartGame()
    {
        // Raising the flag first makes the loading screen show while the scene loads.
        LoadingScreen.play = true;
        Application.LoadLevelAsync("main"); //loader game
    }

    void mainMenu()
    {
        LoadingScreen.play = true;
        Application.LoadLevelAsync("mainMenufinal"); //loader game
    }
}
