/*
 * Toggles two lights in turn, so that each one is lit for one second of game time.
 */
using UnityEngine;

public class Lighting : MonoBehaviour {

    public Transform light1;
    public Transform light2;
    public int num;

    // Use this for initialization
    void Start () {
        light1.active = false;
        num = 0;
	}
	
	// Update is called once per frame
	void Update () {

        // At 3.4 s the remainder is 1.4, truncated to 1, so light1 is lit; at 4.4 s it gives 0, so
        // light2 is lit.
        num = (int)(Time.time % 2);
        if (num == 0)
        {
            light1.active = false;
            light2.active = true;

        }
        else
        {
            light1.active = true;
            light2.active = false;

        }

    }
}
