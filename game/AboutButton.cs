/*
 * Once LoadingData.done is set, slides the button left, snaps it to x 1.134838 and arms it; an
 * armed click quits the application.
 */
using UnityEngine;

public class AboutButton : MonoBehaviour {


    public float speed;
    bool active;

    // Update is called once per frame
    void Update()
    {
        if (LoadingData.done == true)
        {
        if (this.transform.position.x > 1.134838f)
        {
            transform.Translate(Vector3.left * speed * Time.deltaTime);
        }
            else
            {
                active = true;
            // Snapping removes any overshoot from the last frame's step.
            this.transform.position = new Vector3(1.134838f, this.transform.position.y, this.transform.position.z);

        }
        }
    }
    void OnClick()
    {
        if (active == true)
        {
            Application.Quit();

            

        }
    }
}
