/*
 * When the object is active, a click raises the loading screen and loads mainMenufinal.
 */
using UnityEngine;

public class LeaderBoardBackBtn : MonoBehaviour {

    void OnClick()
    {
        if (this.active)
        {
            LoadingScreen.play = true;
            Application.LoadLevelAsync("mainMenufinal");
        }
    }
}
