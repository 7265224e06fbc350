/*
 * Drives the computer racer. Once Signals.isready is set, it moves the racer right along x. It
 * accelerates until x reaches GearSpeed[1], and after each shift it keeps accelerating until speed
 * reaches a target. Each gear shifts by a style rolled in Start. Past x 200 it slows down, copies
 * its elapsed time to the static compFTime and sets the static isComplete, which Movement reads
 * before saving results. upgrades may add a random acceleration bonus from the stored player level
 * before Start adds accFac to acc.
 */
using UnityEngine;
[System.Serializable]
public class Computer : MonoBehaviour {
	public float speed = 1.5f;
	public float velocity;
	public float acc = 0.1f;
	public float[] GearSpeed;
	public float CurrentGear = 1;
	public float Pshift = 2.5f;
	public float Gshift = 1.5f;
	public float Bshift = 0.5f;
	public float nextShift;
	public float shiftTime;
	public bool ok;
	public bool firstTime;
	public bool firstStart;
	public float time;
	public float distance;
	public int gearchnagespeed;
	public float[] geardecide;
	public float increaseSp;
	public bool incSp;
	public float ckTime;
	public float compTimer;
	[System.NonSerialized]
	public static float compFTime;
	[System.NonSerialized]
	public static bool isComplete;
	public shiftState shiftState;
	public float nostimer;
	public float nosPeriod;
	public float nosSpeedAcc;
	public float engFac;
	public float turboFac;
	public float wheelfac;
	public float accFac;
	public float decisionPercentage;
	public int val;
	public virtual void Start () {
		geardecide = new float[] { 0, 0, 0, 0, 0 };
		geardecide[0] = 0;
		for (int i = 1; i < 5; ++i) {
			// Random.Range with ints excludes the upper bound, so roll is one of 10, 20 ... 90.
			float roll = UnityEngine.Random.Range(1, 10) * 10;
			// 10-30 gives a bad-style shift (3), 40-60 good (2), 70-90 perfect (1); index 0 stays
			// 0 because gears start at 1.
			if (!(roll < 10) && !(roll > 30)) {
				geardecide[i] = 3;
			} else if (!(roll < 31) && !(roll > 60)) {
				geardecide[i] = 2;
			} else if (!(roll < 61) && !(roll > 90)) {
				geardecide[i] = 1;
			}
		}
		increaseSp = 0;
		incSp = false;
		compTimer = 0;
		firstStart = true;
		// This is the first shift threshold in x. GearSpeed needs at least five entries, since
		// shifts index it with gears 1 to 4.
		gearchnagespeed = (int)GearSpeed[(int)CurrentGear];
		shiftState = shiftState.Nill;
		isComplete = false;
		// accFac is zeroed before upgrades adds to it, and only afterwards is it added to acc
		// once.
		accFac = 0;
		upgrades();
		acc += accFac;
	}
	public virtual void Update () {
		if (Signals.isready == true) {
			if (firstStart == true) {
				firstStart = false;
				ckTime = Time.time;
			}
			// This is the elapsed time since the first ready frame, frozen into compFTime at the
			// finish.
			compTimer = Time.time - ckTime;
			if (!(speed <= 0)) {
				transform.Translate(Vector3.right * speed * Time.deltaTime);
			} else {
				speed = 0;
			}
			// Base acceleration adds 0.01 × acc per frame, but only before x reaches GearSpeed[1];
			// later gains come from the incSp target.
			if (!(transform.position.x >= GearSpeed[1])) {
				speed += 0.01f * acc;
			}
			if (incSp == true) {
				// This raises speed toward increaseSp, set at each shift, then clears incSp.
				if (!(speed >= increaseSp)) {
					speed += 0.01f * acc;
				} else {
					incSp = false;
				}
			}
		}
		shiftGear();
		GameStop();
	}
	public virtual void shiftGear () {
		// Gear 5 is the last; geardecide holds one style per gear from 1 to 4.
		if (!(CurrentGear >= 5)) {
			float decision = geardecide[(int)CurrentGear];
			if (decision == 1) {
				// A style-1 shift fires past 85% of the threshold; for example, threshold 40
				// shifts once x passes 34 and adds Pshift to the target.
				if (!(transform.position.x / gearchnagespeed * 100 <= 85)) {
					increaseSp = speed + Pshift;
					incSp = true;
					CurrentGear += 1;
					if (!(CurrentGear >= 5)) {
						// The x terms cancel, so the next threshold is the old one plus the new
						// gear's GearSpeed; for example, 40 + 50 gives 90.
						gearchnagespeed = (int)(transform.position.x + GearSpeed[(int)CurrentGear] + (gearchnagespeed - transform.position.x));
					}
				}
			} else if (decision == 2) {
				// A style-2 shift fires past 75% and adds Gshift.
				if (!(transform.position.x / gearchnagespeed * 100 <= 75)) {
					increaseSp = speed + Gshift;
					incSp = true;
					CurrentGear += 1;
					if (!(CurrentGear >= 5)) {
						gearchnagespeed = (int)(transform.position.x + GearSpeed[(int)CurrentGear] + (gearchnagespeed - transform.position.x));
					}
				}
			} else if (decision == 3) {
				// A style-3 shift fires past 95% and adds Bshift.
				if (!(transform.position.x / gearchnagespeed * 100 <= 95)) {
					increaseSp = speed + Bshift;
					incSp = true;
					CurrentGear += 1;
					if (!(CurrentGear >= 5)) {
						gearchnagespeed = (int)(transform.position.x + GearSpeed[(int)CurrentGear] + (gearchnagespeed - transform.position.x));
					}
				}
			}
		}
	}
	public virtual void GameStop () {
		// Past x 200 speed drops by 1 per frame; Update clamps it to 0 once it is no longer
		// positive.
		if (!(transform.position.x <= 200)) {
			speed -= 1;
			// The finish values are captured only on the first frame past 200.
			if (!firstTime) {
				firstTime = true;
				compFTime = compTimer;
				time = Time.time;
				distance = transform.position.x;
				isComplete = true;
			}
		}
	}
	public virtual void GameOver () {
	}
	public virtual void upgrades () {
		// Bonuses apply only when totalUpgrades is above 0. Each of three rolls from 0 to 100 that
		// is not below decisionPercentage adds PlayerLevel times the engine, turbo or wheel
		// factor.
		if (PlayerPrefs.GetInt("totalUpgrades") > 0) {
			float decision;
			Debug.Log("your level is ->" + PlayerPrefs.GetInt("PlayerLevel"));
			decision = UnityEngine.Random.value * 100;
			Debug.Log("decision of engine =" + decision);
			if (!(decision < decisionPercentage)) {
				accFac += PlayerPrefs.GetInt("PlayerLevel") * engFac;
			}
			decision = UnityEngine.Random.value * 100;
			Debug.Log("decision of turbo =" + decision);
			if (!(decision < decisionPercentage)) {
				accFac += PlayerPrefs.GetInt("PlayerLevel") * turboFac;
			}
			decision = UnityEngine.Random.value * 100;
			Debug.Log("decision of wheel =" + decision);
			if (!(decision < decisionPercentage)) {
				accFac += PlayerPrefs.GetInt("PlayerLevel") * wheelfac;
			}
		}
	}
	public virtual void Main () {
	}
}
