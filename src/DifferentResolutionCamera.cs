/*
 * Adjusts the orthographic camera for tall screens once, in Awake, using the screen's
 * height-to-width ratio.
 */
using UnityEngine;

public class DifferentResolutionCamera : MonoBehaviour
{
    void Awake() 
    {
        // Reading the sizes as floats avoids integer division. For example, 1080x2160 gives 2.0
        // and takes the first branch, and 1080x2340 gives about 2.17 and takes the second. A ratio
        // of 1.9 or less, or exactly 2.1, keeps the scene's camera settings.
        float screenWidth = Screen.width;
        float screenHeight = Screen.height;

        if (screenHeight / screenWidth > 1.9 && screenHeight / screenWidth < 2.1)
        {
            transform.GetComponent<Camera>().orthographicSize = 5.7f;
            transform.position = new Vector3(transform.position.x, 0.75f, transform.position.z);
        }
        else if (screenHeight / screenWidth > 2.1)
        {
            transform.GetComponent<Camera>().orthographicSize = 6f;
            transform.position = new Vector3(transform.position.x, 1f, transform.position.z);
        }
    }
}
