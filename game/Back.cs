/*
 * Plays a click and toggles one of three tk2d sprite layers when change is called, picking the
 * layer from the sprite id on the child named pic. Ids 1 and 3 drive backSprite, 2 and 4
 * backBorderSprite, and 0 and 5 strip; any other id only plays the sound.
 */
using UnityEngine;
[System.Serializable]
public class Back : MonoBehaviour {
	public tk2dSprite backBorderSprite;
	public tk2dSprite backSprite;
	public tk2dSprite strip;
	public int spriteId;
	public AudioClip audioClip;
	public AudioSource audioSource;
	public virtual void Start () {
		// change needs this source, so Start must have run before change is first called.
		audioSource = gameObject.AddComponent("AudioSource") as AudioSource;
	}
	public virtual void change () {
		audioSource.PlayOneShot(audioClip);
		var tk2dsprite = transform.FindChild("pic").GetComponent("tk2dSprite") as tk2dSprite;
		spriteId = tk2dsprite.spriteId;
		if (spriteId == 3 || spriteId == 1) {
			// A hidden layer is shown with the new id, the same id again hides it, and a different
			// id swaps it; for example, backSprite showing 1 with pic at 3 becomes 3.
			if (!backSprite.active) {
				backSprite.active = true;
				backSprite.spriteId = spriteId;
			} else if (backSprite.spriteId == spriteId) {
				backSprite.active = false;
			} else {
				backSprite.spriteId = spriteId;
			}
		} else if (spriteId == 4 || spriteId == 2) {
			if (!backBorderSprite.active) {
				backBorderSprite.active = true;
				backBorderSprite.spriteId = spriteId;
			} else if (backBorderSprite.spriteId == spriteId) {
				backBorderSprite.active = false;
			} else {
				backBorderSprite.spriteId = spriteId;
			}
		} else if (spriteId == 5 || spriteId == 0) {
			if (!strip.active) {
				strip.active = true;
				strip.spriteId = spriteId;
			} else if (strip.spriteId == spriteId) {
				strip.active = false;
			} else {
				strip.spriteId = spriteId;
			}
		}
	}
	public virtual void Main () {
	}
}
