using UnityEngine;

public class SettingBtnfunc : MonoBehaviour {

	/// <summary>
	/// A click while the object is active shows the loading screen and loads leaderBoard.
	/// </summary>
	void OnClick()
    {
        if (this.active == true)
        {
            LoadingScreen.play = true;
            Application.LoadLevelAsync("leaderBoard");


        }
    }

}
