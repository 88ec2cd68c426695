/*
 * Sets this object's Image to the configured initial sprite once, at Start.
 */
using UnityEngine;
using UnityEngine.UI;

public class ImageLootboxInitials : MonoBehaviour
{
    [SerializeField] private Sprite initialImage;

    void Start()
    {
        gameObject.GetComponent<Image>().sprite = initialImage;
    }
}
