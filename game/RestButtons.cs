using UnityEngine;

public class RestButtons : MonoBehaviour {

    public float speed;
    bool active;
    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {


        if (active == false)
        {
            // Uses localPosition and does not wait for LoadingData.done; with no snap it stops
            // slightly past 377.4186.
            if (this.transform.localPosition.x > 377.4186f)
            {
                transform.Translate(Vector3.left * speed * Time.deltaTime);
            }
            else
            {
                active = true;
            }
        }

    }
}
