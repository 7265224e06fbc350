using UnityEngine;
[System.Serializable]
public class RacingMan : MonoBehaviour {
	/// <summary>
	/// Set by a gear change to play the driver's animation.
	/// </summary>
	[System.NonSerialized]
	public static bool run;
}
