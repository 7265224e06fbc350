/*
 * Once LoadingData.done is set, slides the button left until x reaches 1.134838, then pins it and
 * arms it. An armed click shows the loading screen and loads the paint scene.
 */
using UnityEngine;

public class Garagebutton : MonoBehaviour {

    public float speed;
    bool active;

    // Update is called once per frame
    void Update()
    {
        if (LoadingData.done == true && active == false)
        {
        if (this.transform.position.x > 1.134838)
        {
            transform.Translate(Vector3.left * speed * Time.deltaTime);
        }
            else
            {
                active = true;

                this.transform.position = new Vector3(1.134838f, this.transform.position.y, this.transform.position.z);

           

        }
        }
    }
    void OnClick()
    {
        if (active == true)
        {
            // The flag makes LoadingScreen show its background and start its loader on its next
            // Update.
            LoadingScreen.play = true;
            Application.LoadLevelAsync("paint");
      

            

        }
    }

    /// <summary>
    /// This puts the button back off to the right, disarms it and deactivates its object, so the
    /// slide-in restarts from here.
    /// </summary>
    void resetbtn()
    {
        this.transform.position = new Vector3(3.952295f, 0.9980676f, -0.6445309f);
        active = false;
        transform.active = false;

    }
}
