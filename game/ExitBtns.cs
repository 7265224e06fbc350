/*
 * Handles the exit popup buttons: OkBtn quits the application, and CancelBtn reverses what
 * Exit.Update set, reopening the promotion window only when Exit had hidden it.
 */
using UnityEngine;
[System.Serializable]
public class ExitBtns : MonoBehaviour {
	public Transform ExitPopup;
	public Transform Promotionwindow;
	public virtual void OkBtn () {
		Application.Quit();
	}
	public virtual void CancelBtn () {
		if (PlayerPrefs.GetInt("tutorialShowOnLaunch") == 0 && Exit.PromotionOpen == true) {
			Promotionwindow.active = true;
		}
		Username.closeApp = false;
		ExitPopup.active = false;
		RickshawSound.StopMusic = false;
		Exit.open = false;
	}
	public virtual void Main () {
	}
}
