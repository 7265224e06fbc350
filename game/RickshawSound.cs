using UnityEngine;
[System.Serializable]
public class RickshawSound : MonoBehaviour {
	[System.NonSerialized]
	public static bool StopMusic;
	/// <summary>
	/// The menu music is silent while the exit popup holds StopMusic, and plays again after.
	/// </summary>
	public virtual void Update () {
		if (StopMusic == true) {
			audio.Stop();
		} else if (!audio.isPlaying) {
			audio.Play();
		}
	}
}
