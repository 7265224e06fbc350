using UnityEngine;
[System.Serializable]
public class RickSound : MonoBehaviour {
	/// <summary>
	/// The engine sound's pitch step; the race resets it to 0 at the start and the finish.
	/// </summary>
	[System.NonSerialized]
	public static float pit;
}
