/*
 * Scales rectangles laid out for a fixed reference screen to the current screen size.
 */
using UnityEngine;

[System.Serializable]
public class ScaledRect:MonoBehaviour
{
    static public float customWidth = 800;
    static public float customHeight = 480;
    static public Rect scaledRect (float x, float y, float width, float height) 
    {
        // Each axis scales separately, e.g. x 400 with an 800 reference on a 1600-wide screen
        // becomes 800, so aspect ratio can change.
        x = x*Screen.width/customWidth;
        y = y*Screen.height/customHeight;
        width = width*Screen.width/customWidth;
        height = height*Screen.height/customHeight;
        return new Rect(x, y, width, height);
    }
}
