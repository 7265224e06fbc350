/*
 * Once LoadingData.done is set, slides the button left at speed units per second until x reaches
 * 1.133093, then pins it there and marks it active. Its click handler does nothing.
 */
using UnityEngine;

public class FacebookButton : MonoBehaviour {

  public float speed;
    bool active;

    // Update is called once per frame
    void Update()
    {
        if (LoadingData.done == true && active == false)
        {
        if (this.transform.position.x > 1.133093f)
        {
            transform.Translate(Vector3.left * speed * Time.deltaTime);
        }
            else
            {
                active = true;

this.transform.position = new Vector3(1.133093f, this.transform.position.y, this.transform.position.z);


        }
        }
    }
    void OnClick()
    {



    }
    /// <summary>
    /// Clearing active lets Update replay the slide-in from this start point.
    /// </summary>
    void resetbtn()
    {
        this.transform.position = new Vector3(5.697577f  , 0.1625926f , -0.6445309f);
        active = false;
        transform.active = false;

    }

}
