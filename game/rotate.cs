using UnityEngine;
[System.Serializable]
public class rotate : MonoBehaviour {
	/// <summary>
	/// Set by a gear change to swing the gear stick.
	/// </summary>
	[System.NonSerialized]
	public static bool playGear;
	[System.NonSerialized]
	public static bool abc;
	[System.NonSerialized]
	public static float maxAngle;
	[System.NonSerialized]
	public static float delay;
}
