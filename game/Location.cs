/*
 * Moves a progress marker along x in proportion to target's progress toward x 200; for example,
 * target at 100 puts it 1.73 right of target2.
 */
using UnityEngine;
[System.Serializable]
public class Location : MonoBehaviour {
	public Transform target;
	public Transform target2;
	public virtual void Start () {
	}
	public virtual void Update () {
		var progress = target.position.x / 200;
		// Past x 200 the marker stays where it was last placed.
		if (!(target.position.x > 200)) {
			Vector3 position = transform.position;
			position.x = target2.position.x + progress * 3.46f;
			transform.position = position;
		}
	}
	public virtual void Main () {
	}
}
