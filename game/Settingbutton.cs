/*
 * Once LoadingData.done is set, slides the button left until x reaches 1.133093, then pins it
 * there and arms it. An armed click raises LoadingScreen.play and loads the leaderBoard scene.
 */
using UnityEngine;

public class Settingbutton : MonoBehaviour {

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

                // Pinning the x clears the overshoot of the last frame's step. Once active is set,
                // this branch stops running.
                this.transform.position = new Vector3(1.133093f, this.transform.position.y, this.transform.position.z);

               

            }
        }
        }
    void OnClick()
    {
        if (active == true)
        {
            LoadingScreen.play = true;
            Application.LoadLevelAsync("leaderBoard");
           

        }
    }

    /// <summary>
    /// Moves the button back to its start position and disarms it. Deactivating the object stops
    /// clicks until it is shown again and slides back in.
    /// </summary>
    void resetbtn()
    {
        this.transform.position = new Vector3(4.938576f, 0.5581787f, -0.6445309f);
        active = false;
        transform.active = false;

    }
}
