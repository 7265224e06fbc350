/*
 * Empty MonoBehaviour; Start, Update and Main do nothing when called.
 */
using UnityEngine;
[System.Serializable]
public class AudioManager : MonoBehaviour {
	public virtual void Start () {
	}
	public virtual void Update () {
	}
	public virtual void Main () {
	}
}
