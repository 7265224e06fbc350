using UnityEngine;

/**
 * Changes the camera to the specified aspect ratio while attempting to fit all content on-screen as
 * best as possible.<br />
 * Attach camera at the root of the scene hierarchy. One is required per camera in the scene.
 */
public class cam : MonoBehaviour
{
    public float w;
    /// <summary>
    /// w and h give the target aspect; h must be nonzero.
    /// </summary>
    public float h;

    void Start()
    {
        /* Calculate our target aspect ratio, and the aspect ratio of our device. */
        float targetAspect = w / h;
        // Casts avoid integer division; 1920/1080 as ints would give 1.
        float deviceAspect = (float)Screen.width / (float)Screen.height;

        /* Calculate the ratio between our target apsect and the device apsect. */
        float ratio = (deviceAspect / targetAspect);
        Camera camera = GetComponent<Camera>();

        // Letterbox: e.g. target 16:9 (1.778) on a 4:3 screen (1.333) gives ratio 0.75, height
        // 0.75, y 0.125.
        if (ratio < 1) //screen is shorter than our target aspect ratio
        {
            /* Adjust the size of the viewing rectangle within the screen(pixel dimensions). */
            Rect rect = camera.rect;
            rect.width = 1.0f;
            rect.height = ratio;
            rect.x = 0;
            rect.y = (1.0f - ratio) / 2;
            camera.rect = rect;
        }
        else// screen is wider than our target
        {
            // Pillarbox: e.g. a 2:1 screen against 16:9 gives ratio 1.125, width 0.889, x 0.056.
            float otherRatio = (1.0f / ratio);

            /* Adjust the size of the viewing rectangle within the screen. */
            Rect rect = camera.rect;
            rect.width = otherRatio;
            rect.height = 1.0f;
            rect.x = (1.0f - otherRatio) / 2;
            rect.y = 0;
            camera.rect = rect;
        }
    }
}
