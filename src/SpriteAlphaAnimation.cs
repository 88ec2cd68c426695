/*
 * Fades in the attached sprite from fully transparent, raising its alpha every frame.
 */
using UnityEngine;

public class SpriteAlphaAnimation : MonoBehaviour
{
    private Color alphaColor;

    void Awake()
    {
        alphaColor = transform.GetComponent<SpriteRenderer>().color;
        alphaColor.a = 0f;
       transform.GetComponent<SpriteRenderer>().color = alphaColor;
    }

    // Update is called once per frame
    void Update()
    {
        // Closes 5% of the remaining gap to 1 each frame, so alpha runs 0, 0.05, 0.0975 and
        // depends on frame rate.
        alphaColor.a = Mathf.Lerp(alphaColor.a, 1, .05f);
        transform.GetComponent<SpriteRenderer>().color = alphaColor;
    }
}
