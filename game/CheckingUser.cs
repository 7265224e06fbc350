using UnityEngine;
[System.Serializable]
public class CheckingUser : MonoBehaviour {
	/// <summary>
	/// Set once the profile step is done: a saved or created username, or a skip.
	/// </summary>
	[System.NonSerialized]
	public static bool isDone;
}
