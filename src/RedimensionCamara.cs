/*
 * Fits the camera viewport to a 16:9 shape once at start, centred on the screen, with bars above
 * and below or at the sides.
 */
using UnityEngine;

public class RedimensionCamara : MonoBehaviour {

	// Use this for initialization
	void Start () {
        
        float aspectRatio = 16.0f/9.0f; 
        float windowAspect = (float)Screen.width / Screen.height; 
        float scaleheight = windowAspect / aspectRatio;

        Camera camera = GetComponent<Camera>();

        // On a 4:3 screen the ratio is 1.333/1.778 = 0.75, so the viewport is full width, 0.75
        // high and starts at y 0.125. On a 21:9 screen the ratio is 1.3125, so the else branch
        // gives a width of about 0.76 and an x of about 0.12.
        if (scaleheight < 1.0f)
        {
            Rect rect = camera.rect;
            rect.width = 1.0f;
            rect.height = scaleheight;
            rect.x = 0;
            rect.y = (1.0f - scaleheight) / 2.0f;

            camera.rect = rect;
        }
        else 
        {
            float scalewidth = 1.0f / scaleheight;

            Rect rect = camera.rect;

            rect.width = scalewidth;
            rect.height = 1.0f;
            rect.x = (1.0f - scalewidth) / 2.0f;
            rect.y = 0;

            camera.rect = rect;
        }

        
    }

    // Update is called once per frame
    void Update () {
		
	}
}
