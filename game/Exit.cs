/*
 * On Android, holding Escape opens the exit popup once. It sets the static open flag,
 * Username.closeApp and RickshawSound.StopMusic, and plays a sound. If the promotion window is
 * showing while tutorialShowOnLaunch is 0, it hides the window and records that in PromotionOpen
 * so ExitBtns.CancelBtn can restore it.
 */
using UnityEngine;
[System.Serializable]
public class Exit : MonoBehaviour {
	public Transform ExitPopup;
	public GameObject Promotionwindow;
	[System.NonSerialized]
	public static bool open;
	[System.NonSerialized]
	public static bool PromotionOpen;
	public AudioClip audioClip;
	public AudioSource audioSource;
	public virtual void Start () {
		audioSource = gameObject.AddComponent("AudioSource") as AudioSource;
		// Statics keep their values across scenes, so each start clears them.
		open = false;
		PromotionOpen = false;
	}
	public virtual void Update () {
		if (Application.platform == RuntimePlatform.Android) {
			if (Input.GetKey(KeyCode.Escape)) {
				// open blocks repeats while the key stays held, until CancelBtn clears it.
				if (!open) {
					Username.closeApp = true;
					RickshawSound.StopMusic = true;
					audioSource.PlayOneShot(audioClip);
					if (PlayerPrefs.GetInt("tutorialShowOnLaunch") == 0 && Promotionwindow.active) {
						Promotionwindow.transform.active = false;
						PromotionOpen = true;
					}
					if (!ExitPopup.active) {
						ExitPopup.active = true;
					}
					open = true;
				}
			}
		}
	}
	public virtual void Main () {
	}
}
