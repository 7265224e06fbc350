/*
 * Animates a shift-quality indicator. Movement.changeGear sets the static index and starting
 * flags. For half a second this then pins gearStatus[index] at y 1.38, after which it moves it up
 * at speed until it is above 2.5, when it stops and rearms.
 */
using UnityEngine;
[System.Serializable]
public class GearIndi : MonoBehaviour {
	public float speed;
	[System.NonSerialized]
	public static bool starting;
	[System.NonSerialized]
	public static bool firstTime;
	public float ckTime;
	public Transform[] gearStatus;
	[System.NonSerialized]
	public static int index;
	public virtual void Start () {
		starting = false;
		firstTime = true;
	}
	public virtual void Update () {
		if (starting == true) {
			// At each new start every indicator is moved to y 2.52, so earlier ones are hidden
			// before the chosen one shows.
			if (firstTime == true) {
				ckTime = Time.time + 0.5f;
				firstTime = false;
				for (var i = 0; i < gearStatus.Length; i++) {
					Vector3 position = gearStatus[i].position;
					position.y = 2.52f;
					gearStatus[i].position = position;
				}
			}
			if (!(Time.time >= ckTime)) {
				Vector3 shown = gearStatus[index].position;
				shown.y = 1.38f;
				gearStatus[index].position = shown;
			} else {
				gearStatus[index].Translate(Vector3.up * speed * Time.deltaTime);
				// Clearing starting here ends the animation; firstTime is set again so the next
				// trigger resets the indicators.
				if (!(gearStatus[index].position.y <= 2.5f)) {
					firstTime = true;
					starting = false;
				}
			}
		}
	}
	public virtual void Main () {
	}
}
