using UnityEngine;
[System.Serializable]
public class speedometer : MonoBehaviour {
	/// <summary>
	/// The player's track x, and the x of the current gear's shift threshold.
	/// </summary>
	[System.NonSerialized]
	public static float speed;
	[System.NonSerialized]
	public static float topSpeed;
}
