/*
 * Chains intro animations with iTween: Start slides this object to x 0, and when that tween ends
 * iTween calls Btn1 by name, which slides three buttons to y 0 one after another.
 */
using UnityEngine;

public class MoveSample : MonoBehaviour {

  public GameObject btn1;
  public GameObject btn2;
  public GameObject btn3;
  public GameObject btn4;
  public GameObject btn5;

  void Start () {
    iTween.MoveTo(gameObject, iTween.Hash("name","move1","x",0,"time", 1, "easeType", "easeInOutExpo", "speed", 2, "delay", .5, "oncomplete","Btn1"));

  }

  void Btn1 () {
      
   
    // All three delays count from this call, so the buttons start about two seconds apart.
    iTween.MoveTo(btn1, iTween.Hash("name","move2","y",0,"time", 1, "easeType", "easeInOutExpo", "speed", 2, "delay", 2.1, "oncomplete","Btn2"));

    iTween.MoveTo(btn2, iTween.Hash("name","move3","y",0,"time", 1, "easeType", "easeInOutExpo", "speed", 2, "delay", 4.15, "oncomplete","Btn3"));

    iTween.MoveTo(btn3, iTween.Hash("name","move4","y",0,"time", 1, "easeType", "easeInOutExpo", "speed", 2, "delay", 6.2));



  }

  void Btn2 () {
    Debug.Log("fun 2");
  }
  void Btn3 () {
    Debug.Log("fun 3");
  }
  void Btn4 () {

  }
  void Btn5 () {

  }
}
