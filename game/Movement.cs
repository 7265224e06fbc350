/*
 * Runs the player's racer. Before Signals.isready is set, it plays intro clips after waitingtime
 * and shows playBtn. Once ready, it moves the racer right, accelerates and times the run. It then
 * calls checkingNos, shiftGear (until the finish), GameStop and speedoMeterdisplay each frame.
 * shiftGear rates how far x has gone toward the current threshold and lights the matching
 * indicator. changeGear turns that rating into a speed target and advances the gear. After x 200
 * the race ends, and once Computer.isComplete is set and speed is no longer positive, savingData
 * stores results and loads the result scene.
 */
using UnityEngine;
using System.Collections;
[System.Serializable]
public class Movement : MonoBehaviour {
	public float speed = 1.5f;
	public float velocity;
	public float acc = 0.1f;
	public float[] GearSpeed;
	public float CurrentGear = 1;
	public float Pshift = 2.5f;
	public float Gshift = 1.5f;
	public float Bshift = 0.5f;
	public Transform traget;
	public Transform blue;
	public Transform green;
	public Transform red;
	public Transform greenInd;
	public Transform redInd;
	public Transform blueInd;
	public Transform target;
	public Transform[] gearArray;
	public Transform perfect;
	public Transform waitingForComp;
	public float nextShift;
	public float shiftTime;
	public bool ok;
	public bool firstTime;
	public float time;
	public float distance;
	public int gearchnagespeed;
	public float speedAdjust;
	public bool action;
	public float increaseSp;
	public bool incSp;
	public int GearDisp;
	public bool firstStart;
	public Texture2D handleRick;
	public float height = 50;
	public float width = 100;
	public float scalex = 100;
	public float scaley = 50;
	public GUIStyle CustomStyle;
	public int val;
	public float ckTime;
	public float playerTimer;
	public float playerFTime;
	public bool isNosAva;
	public bool nosActive;
	public bool nosActiveFirstTime;
	public float nostimer;
	public float nosPeriod;
	public float nosSpeedAcc;
	public float noGshift;
	public float noPshift;
	public float totalMon;
	public GameObject smokeEffect;
	public int maxspeed;
	public tk2dTextMesh displaySpeed;
	public float prevspeed;
	public float predist;
	public int currentspeed;
	public bool yes;
	public int speedo;
	public float duration;
	public bool StopGame;
	public Transform nosBtn;
	public Transform Turbo;
	public tk2dSprite sprite;
	public tk2dTextMesh timeText;
	public tk2dAnimatedSprite anim;
	public shiftState state;
	public float nosFac;
	public float engFac;
	public float turboFac;
	public float wheelfac;
	public float accFac;
	public float intakefac;
	public Transform manAni;
	public float volRate;
	public float waitingtime;
	public Transform playBtn;
	public AudioClip[] clip;
	public bool secondclip;
	public bool firstclip;
	public bool mainClip;
	public AudioSource mySources;
	public virtual void Start () {
		// This is the first shift threshold in x; speedometer.topSpeed tracks it so
		// speedoMeterdisplay can scale progress. GearSpeed needs six entries, since changeGear
		// reads index 5.
		gearchnagespeed = (int)GearSpeed[(int)CurrentGear];
		state = shiftState.Nill;
		speedometer.topSpeed = gearchnagespeed;
		increaseSp = 0;
		incSp = false;
		firstStart = true;
		GearDisp = 0;
		playerTimer = 0;
		nosActive = false;
		nosActiveFirstTime = false;
		noGshift = 0;
		noPshift = 0;
		totalMon = 450f;
		maxspeed = 30;
		prevspeed = 0;
		predist = 0;
		currentspeed = 0;
		yes = false;
		// applyUpgrades adds to a zeroed accFac, and the total is added to acc once.
		accFac = 0;
		applyUpgrades();
		acc += accFac;
		RickSound.pit = 0;
		// clip needs at least seven entries, since index 6 is used.
		audio.clip = clip[1];
		secondclip = false;
		Debug.Log(" i am in start");
		firstclip = false;
		StopGame = false;
		mainClip = false;
		// A second source plays the gear-change clip[5], so the engine loop on audio keeps playing
		// during a shift.
		mySources = gameObject.AddComponent("AudioSource") as AudioSource;
		mySources.clip = clip[5];
		mySources.volume = 1f;
		mySources.pitch = 1f;
		// The delay in seconds becomes an absolute time; for example, 2 set at Time.time 0.5
		// becomes 2.5.
		waitingtime = Time.time + waitingtime;
	}
	public virtual void Update () {
		if (Signals.isready == true) {
			manAni.active = false;
			smokeEffect.particleEmitter.maxEmission = smokeEffect.particleEmitter.maxEmission + Time.deltaTime;
			// On the first ready frame the gear display moves from gearArray[0] to gearArray[1]
			// and the engine loop clip[3] starts.
			if (firstStart == true) {
				GearDisp++;
				gearArray[GearDisp - 1].active = false;
				gearArray[GearDisp].active = true;
				firstStart = false;
				ckTime = Time.time;
				audio.Stop();
				audio.clip = clip[3];
				audio.loop = true;
				audio.Play();
			}
			playerTimer = Time.time - ckTime;
			if (!(speed <= 0)) {
				transform.Translate(Vector3.right * speed * Time.deltaTime);
				speedometer.speed = transform.position.x;
			} else {
				speed = 0;
				// clip[6] starts only when nothing is playing, so the finish clip[4] plays out
				// first.
				if (!audio.isPlaying) {
					audio.clip = clip[6];
					audio.loop = true;
					audio.Play();
				}
				speedo = 0;
			}
			// Base acceleration applies only before x reaches GearSpeed[1]; afterwards speed grows
			// only toward the incSp target.
			if (!(transform.position.x >= GearSpeed[1])) {
				speed += 0.01f * acc;
			}
			// The target increaseSp comes from changeGear and may be raised by NOS in checkingNos.
			if (incSp == true) {
				if (!(speed >= increaseSp)) {
					speed += 0.01f * acc;
				} else {
					incSp = false;
				}
			}
			checkingNos();
			if (!StopGame) {
				shiftGear();
			}
			GameStop();
			speedoMeterdisplay();
			if (nosActive == true) {
				// During NOS, duration flips sign when alpha leaves 0.2 to 0.9, so the sprite
				// pulses at 6 × 0.5 = 3 alpha per second.
				var alpha = sprite.color.a + duration * Time.deltaTime * 6;
				Color color = sprite.color;
				color.a = alpha;
				sprite.color = color;
				if (!(sprite.color.a >= 0.2f)) {
					duration = 0.5f;
				} else if (!(sprite.color.a <= 0.9f)) {
					duration = -0.5f;
				}
			}
		} else if (!(Time.time <= waitingtime)) {
			if (!firstclip) {
				if (!audio.isPlaying) {
					audio.clip = clip[1];
					audio.Play();
					firstclip = true;
					playBtn.active = true;
					Debug.Log(" i ma in a lo1");
				}
			} else if (!secondclip) {
				if (!audio.isPlaying) {
					audio.clip = clip[2];
					audio.loop = true;
					audio.Play();
					secondclip = true;
					Debug.Log(" i ma in a lo2");
				}
			}
		}
	}
	public virtual void shiftGear () {
		if (!(CurrentGear > 5)) {
			// Pitch follows progress, so 60% of the threshold gives pitch 1.3. Volume drops to 0.5
			// while the gear clip plays, then climbs back by volRate per second. Both stop
			// updating once x passes 110% of the threshold.
			if (!(transform.position.x / gearchnagespeed >= 1.1f)) {
				if (mySources.isPlaying) {
					audio.volume = 0.5f;
				} else if (!(audio.volume >= 1f)) {
					audio.volume = audio.volume + Time.deltaTime * volRate;
				}
				audio.pitch = 1 + Mathf.Abs(transform.position.x / gearchnagespeed) * 0.5f;
			}
			// The zones are: below 70% Early, 70–80 Good, 80–90 Perfect, above 90 Bad. Exactly 90
			// matches no branch and keeps the previous state.
			var percent = transform.position.x / gearchnagespeed * 100;
			if (!(CurrentGear >= 5)) {
				if (!(percent < 70 || percent >= 80)) {
					// The state check makes each zone's indicators switch only on entry. Setting
					// ok in any zone, Early included, lets changeGear act.
					if (state != shiftState.Good) {
						blue.active = true;
						blueInd.active = true;
						ok = true;
						state = shiftState.Good;
					}
				} else if (!(percent < 80 || percent >= 90)) {
					if (state != shiftState.Perfect) {
						blue.active = false;
						blueInd.active = false;
						green.active = true;
						greenInd.active = true;
						ok = true;
						state = shiftState.Perfect;
					}
				} else if (!(percent <= 90)) {
					if (state != shiftState.Bad) {
						green.active = false;
						red.active = true;
						greenInd.active = false;
						redInd.active = true;
						blueInd.active = false;
						state = shiftState.Bad;
						ok = true;
					}
				} else if (!(percent >= 70)) {
					if (state != shiftState.Early) {
						ok = true;
						state = shiftState.Early;
					}
				}
			}
		}
	}
	public virtual void PrintVal () {
		Debug.Log("Position             =" + transform.position.x);
		Debug.Log("Speed                =" + speed);
		Debug.Log("*************************");
	}
	public virtual void GameStop () {
		// Past x 200 speed drops by 0.2 per frame. The first such frame plays the finish clip,
		// clears the indicators, resets the gear display and hides the NOS button. It also sets
		// StopGame, which halts shiftGear.
		if (!(transform.position.x <= 200)) {
			speed -= 0.2f;
			if (!firstTime) {
				audio.Stop();
				audio.clip = clip[4];
				audio.pitch = 1;
				audio.loop = false;
				audio.Play();
				RickSound.pit = 0;
				firstTime = true;
				time = Time.time;
				distance = transform.position.x;
				red.active = false;
				redInd.active = false;
				green.active = false;
				greenInd.active = false;
				blue.active = false;
				blueInd.active = false;
				gearArray[0].active = true;
				for (var i = 1; i < gearArray.Length; i++) {
					gearArray[i].active = false;
				}
				StopGame = true;
				nosBtn.active = false;
			}
			// The waiting sign shows until the computer finishes; savingData then starts whenever
			// speed is no longer positive.
			if (!Computer.isComplete) {
				waitingForComp.active = true;
			} else {
				waitingForComp.active = false;
				if (!(speed > 0)) {
					StartCoroutine(savingData());
				}
			}
		} else {
			// Until the finish, the displayed time tracks playerTimer, so it freezes at the last
			// frame before x passed 200.
			playerFTime = playerTimer;
			timeText.text = playerFTime.ToString();
			timeText.Commit();
		}
	}
	public virtual void GameOver () {
	}
	public virtual void OnGUI () {
	}
	public virtual void changeGear () {
		if (!(CurrentGear >= 5)) {
			// Nothing happens until shiftGear has set ok. Perfect, Good and Bad add Pshift, Gshift
			// or Bshift to the speed target, while Early instead cuts speed by 0.3. The GearIndi
			// index picks which rating indicator animates.
			if (ok == true) {
				RacingMan.run = true;
				mySources.Play();
				rotate.playGear = true;
				rotate.abc = true;
				rotate.maxAngle = -20;
				rotate.delay = 1;
				blue.active = false;
				blueInd.active = false;
				green.active = false;
				red.active = false;
				greenInd.active = false;
				redInd.active = false;
				// gearArray needs an entry for each displayed gear, since every shift moves the
				// display one slot on.
				GearDisp++;
				gearArray[GearDisp - 1].active = false;
				gearArray[GearDisp].active = true;
				switch (state) {
				case shiftState.Perfect:
					increaseSp = speed + Pshift;
					incSp = true;
					GearIndi.index = 0;
					GearIndi.starting = true;
					GearIndi.firstTime = true;
					noPshift += 1;
					state = shiftState.Nill;
					break;
				case shiftState.Good:
					increaseSp = speed + Gshift;
					incSp = true;
					GearIndi.index = 1;
					GearIndi.starting = true;
					GearIndi.firstTime = true;
					noGshift += 1;
					state = shiftState.Nill;
					break;
				case shiftState.Bad:
					increaseSp = speed + Bshift;
					incSp = true;
					GearIndi.index = 2;
					GearIndi.starting = true;
					GearIndi.firstTime = true;
					state = shiftState.Nill;
					break;
				case shiftState.Early:
					speed -= 0.3f;
					GearIndi.index = 3;
					GearIndi.starting = true;
					GearIndi.firstTime = true;
					state = shiftState.Nill;
					break;
				}
				nextShift = 0;
				yes = true;
				// These snapshot the speedometer baseline so speedoMeterdisplay scales the new
				// gear from where the last one ended.
				predist = speedometer.topSpeed;
				currentspeed = speedo;
				if (!(CurrentGear >= 5)) {
					++CurrentGear;
					// Leftover distance carries over. With threshold 40, x 36 and next GearSpeed
					// 50, the next threshold is 36 + 50 + 4 = 90; shifting late at x 44 gives 94.
					var remaining = gearchnagespeed - transform.position.x;
					if (!(remaining >= 0)) {
						gearchnagespeed = (int)(transform.position.x + GearSpeed[(int)CurrentGear]);
					} else {
						gearchnagespeed = (int)(transform.position.x + GearSpeed[(int)CurrentGear] + (remaining));
					}
					speedometer.topSpeed = gearchnagespeed;
				} else {
					speedometer.topSpeed += 100;
				}
				ok = false;
			}
		}
	}
	public virtual void checkingNos () {
		if (nosActive == true) {
			// The boost is applied once on the first frame and then times out after nosPeriod
			// seconds.
			if (nosActiveFirstTime == true) {
				// The boost is skipped during a Bad zone, so nothing is removed when the timer ends.
				nostimer = Time.time + nosPeriod;
				if (state == shiftState.Bad) {
					nosSpeedAcc = 0;
				} else {
					speed += nosSpeedAcc;
					if (incSp == true) {
						increaseSp += nosSpeedAcc;
					}
				}
				nosActiveFirstTime = false;
			}
			// On timeout the boost is taken back off the current speed, and the NOS sprite returns
			// to id 1 at full alpha.
			if (!(Time.time <= nostimer)) {
				speed -= nosSpeedAcc;
				nosActive = false;
				sprite.spriteId = 1;
				Color color = sprite.color;
				color.a = 1f;
				sprite.color = color;
			}
		}
	}
	public virtual void changeNosDisp () {
		// NOS fires only while racing and before x 200; clearing isNosAva allows one use per race.
		if (Signals.isready == true && isNosAva == true) {
			if (!(transform.position.x >= 200)) {
				nosActive = true;
				nosActiveFirstTime = true;
				isNosAva = false;
			}
		}
	}
	public virtual IEnumerator savingData () {
		// Results go to PlayerPrefs, and then after 0.5 seconds the result scene loads.
		PlayerPrefs.SetFloat("playerTime", playerFTime);
		PlayerPrefs.SetFloat("cmpTime", Computer.compFTime);
		PlayerPrefs.SetFloat("perfectShift", noPshift);
		PlayerPrefs.SetFloat("goodShift", noGshift);
		yield return new WaitForSeconds(0.5f);
		Application.LoadLevel("result");
	}
	public virtual void speedoMeterdisplay () {
		if (!StopGame) {
			// The reading scales this gear's share of the distance to maxspeed and adds the
			// reading at the last shift. For example, at the start x 20 with threshold 40 reads 20
			// / 40 × 30 = 15.
			speedo = (int)((speedometer.speed - prevspeed) / (speedometer.topSpeed - predist) * maxspeed);
			if (yes == true) {
				prevspeed = speedometer.speed;
				yes = false;
			}
			speedo += currentspeed;
			// The reading is capped per gear: with maxspeed 30 in gear 3, anything above 90 shows
			// 89.
			if (!(speedo <= maxspeed * CurrentGear)) {
				speedo = (int)(maxspeed * CurrentGear - 1);
			}
		} else {
			// After the finish the reading falls by 1 per frame until it reaches 0.
			speedo--;
			if (speedo < 0) {
				speedo = 0;
			}
		}
		displaySpeed.text = speedo.ToString();
		displaySpeed.Commit();
	}
	public virtual void applyUpgrades () {
		// Each level above 1 adds its factor once per extra level; for example, EngineLevel 3 adds
		// 2 × engFac. NOS needs level 2 or more; levels 3 and 4 extend nosPeriod by one or two
		// nosFac.
		if (PlayerPrefs.GetInt("NosLevel") > 1) {
			isNosAva = true;
			nosBtn.active = true;
			Debug.Log(" i am in ungrade Nos ");
			if (PlayerPrefs.GetInt("NosLevel") == 3) {
				nosPeriod += nosFac;
			} else if (PlayerPrefs.GetInt("NosLevel") == 4) {
				nosPeriod += 2 * nosFac;
			}
		} else {
			nosBtn.active = false;
			isNosAva = false;
			sprite.spriteId = 1;
		}
		if (PlayerPrefs.GetInt("EngineLevel") > 1) {
			Debug.Log(" my engine level =" + PlayerPrefs.GetInt("EngineLevel"));
			accFac += (PlayerPrefs.GetInt("EngineLevel") - 1) * engFac;
		}
		if (PlayerPrefs.GetInt("TurboLevel") > 1) {
			Debug.Log(" my TurboLevel level =" + PlayerPrefs.GetInt("TurboLevel"));
			Turbo.active = true;
			accFac += (PlayerPrefs.GetInt("TurboLevel") - 1) * turboFac;
		} else {
			Turbo.active = false;
		}
		if (PlayerPrefs.GetInt("WheelLevel") > 1) {
			Debug.Log(" my Wheel Level level =" + PlayerPrefs.GetInt("WheelLevel"));
			accFac += (PlayerPrefs.GetInt("WheelLevel") - 1) * wheelfac;
		}
		if (PlayerPrefs.GetInt("IntakeLevel") > 1) {
			Debug.Log(" my Intake Level level =" + PlayerPrefs.GetInt("IntakeLevel"));
			accFac += (PlayerPrefs.GetInt("IntakeLevel") - 1) * intakefac;
		}
	}
	public virtual void Main () {
	}
}
