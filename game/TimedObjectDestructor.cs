/*
 * Destroys its game object timeOut seconds after Awake, optionally detaching children first so
 * they outlive it.
 */
using UnityEngine;

[System.Serializable]
public class TimedObjectDestructor : MonoBehaviour 
{
	public float  timeOut  = 1.0f;
	public bool detachChildren  = false;
		

	public virtual void  Awake (){
		// Invoke finds DestroyNow by name, so renaming that method silently stops the timer.
		Invoke ("DestroyNow", timeOut);
		}		
	public virtual void  DestroyNow (){
		if (detachChildren) {
			transform.DetachChildren ();
			}
			
			DestroyObject (gameObject);
		}
}
