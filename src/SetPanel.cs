/*
 * On Awake, sets this object's Image to the theme sprite named by the "Theme" string that
 * SetNewBackground saves, so the chosen background returns each time the scene loads.
 */
using UnityEngine;
using UnityEngine.UI;

public class SetPanel : MonoBehaviour
{
    [SerializeField] Sprite blue, green, orange, purple;
    private void Awake()
    {
        // A missing key or any name outside the four cases matches nothing and keeps the authored
        // sprite.
        switch (PlayerPrefs.GetString("Theme"))
        {
            case "blue":
                transform.GetComponent<Image>().sprite = blue;
                break;
            case "orange":
                transform.GetComponent<Image>().sprite = orange;
                break;
            case "green":
                transform.GetComponent<Image>().sprite = green;
                break;
            case "purple":
                transform.GetComponent<Image>().sprite = purple;
                break;
        }
    }
}
