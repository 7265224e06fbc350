/*
 * Drives the object right at speed units per second until its local x is no longer below the
 * static pos.
 */
using UnityEngine;

public class RickshawSprite : MonoBehaviour {

    public float speed;

    public static float pos = -0.7519161f;

    // Update is called once per frame
    void Update()
    {
        if (this.transform.localPosition.x <pos)
        {
            transform.Translate(Vector3.right * speed * Time.deltaTime);
        }
    }
}
