/*
 * Sets the camera viewport to a centred 9:16 area, with bars top and bottom on taller screens and
 * at the sides on wider ones.
 */
using UnityEngine;

public class KameraAyar : MonoBehaviour {
    // Use this for initialization
    void Start () {
        float targetaspect = 0.5625f;

        float windowaspect = (float)Screen.width / Screen.height;

        float scaleheight = windowaspect / targetaspect;

        Camera camera = GetComponent<Camera>();

        // A 1080x2400 screen gives 0.45/0.5625 = 0.8: a height of 0.8 starting at y 0.1.
        if (scaleheight < 1f)
        {
            Rect rect = camera.rect;

            rect.width = 1f;
            rect.height = scaleheight;
            rect.x = 0;
            rect.y = (1f - scaleheight) / 2f;

            camera.rect = rect;
        }
        else
        {
            // A 1536x2048 screen gives 1.333, so a width of 0.75 starting at x 0.125.
            float scalewidth = 1f / scaleheight;

            Rect rect = camera.rect;

            rect.width = scalewidth;
            rect.height = 1f;
            rect.x = (1f - scalewidth) / 2f;
            rect.y = 0;

            camera.rect = rect;
        }
    }
}
