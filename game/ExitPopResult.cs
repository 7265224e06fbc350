/*
 * Plays a sound once on start; backButton, run as a coroutine, deactivates this object after 0.1
 * seconds.
 */
using UnityEngine;
using System.Collections;
[System.Serializable]
public class ExitPopResult : MonoBehaviour {
	public AudioClip audioclip;
	public AudioSource audioSource;
	public virtual void Start () {
		audioSource = gameObject.AddComponent("AudioSource") as AudioSource;
		audioSource.PlayOneShot(audioclip);
	}
	public virtual IEnumerator backButton () {
		yield return new WaitForSeconds(0.1f);
		transform.active = false;
	}
	public virtual void Main () {
	}
}
