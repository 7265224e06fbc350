/*
 * After LoadingData.done turns true, slides this object left by speed units per second until x
 * reaches 0.6256725, then stops; resetbtn moves it to a fixed position and deactivates it.
 */
using UnityEngine;

public class registerbtnMovement : MonoBehaviour {

	public float speed;
	private bool active=false;

	
	// Update is called once per frame
	void Update () {
		if (LoadingData.done) {
						
						if (!active) {
								if (this.transform.position.x > 0.6256725f) {
										this.transform.Translate (Vector3.left * speed * Time.deltaTime);
								} else {
										active=true;
										// Pins x exactly, removing the last frame's overshoot.
										this.transform.position = new Vector3 (0.6256725f, this.transform.position.y, this.transform.position.z);


								}
						} 
				

		}
	}

	void OnClick (){



	}


		void resetbtn(){
		
		
		this.transform.position = new Vector3 (4.667203f,0.3756581f,-0.6445309f);
		active = false;
		this.transform.active=false;
		}
}
