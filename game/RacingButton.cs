/*
 * Once LoadingData.done is set, slides the button left until x reaches 1.134838, then pins it and
 * arms it. An armed click raises LoadingScreen.play and loads the main scene.
 */
using UnityEngine;

public class RacingButton : MonoBehaviour {

    public float speed;
    public bool active;
    // Update is called once per frame
    void Update()
    {
        if (LoadingData.done == true && active == false)
        {
        if (this.transform.position.x > 1.134838f)
        {
            transform.Translate(Vector3.left * speed * Time.deltaTime);
        }
        else
            {
                active = true;

                // Snapping to the exact x removes the overshoot of the last frame's step.
                this.transform.position = new Vector3(1.134838f, this.transform.position.y, this.transform.position.z);


            }
        }
        }
    void OnClick()
    {
        if (active == true)
        {
            LoadingScreen.play = true;
            Application.LoadLevelAsync("main");

        }
    }

    /// <summary>
    /// Returns the button to its start position off to the right, disarms it and deactivates its
    /// object. Update then replays the slide-in once the object is enabled again.
    /// </summary>
    void resetbtn()
    {
        this.transform.position = new Vector3(3.025774f, 1.417452f, -0.6445309f);
        active = false;
        transform.active = false;

    }
}
