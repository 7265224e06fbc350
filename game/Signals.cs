using UnityEngine;
[System.Serializable]
public class Signals : MonoBehaviour {
	[System.NonSerialized]
	public static bool isready;
	/// <summary>
	/// Each race scene starts not ready; the play button's click starts the race.
	/// </summary>
	public virtual void Awake () {
		isready = false;
	}
	public virtual void OnClick () {
		isready = true;
	}
}
