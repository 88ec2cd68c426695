/*
 * Button handlers that switch the "Panel" Image to one of four theme sprites, close the "Themes"
 * object and save the theme name under "Theme", which SetPanel reads on later loads.
 */
using UnityEngine;
using UnityEngine.UI;

public class SetNewBackground : MonoBehaviour
{
    [SerializeField] Sprite blue, green, orange, purple;

    public void SetBlueBackground()
    {
        // GameObject.Find only returns active objects, so Panel and Themes must be active and
        // present when this runs.
        GameObject.Find("Panel").GetComponent<Image>().sprite = blue;
        GameObject.Find("Themes").SetActive(false);
        PlayerPrefs.SetString("Theme", "blue");
    }

    public void SetGreenBackground()
    {
        GameObject.Find("Panel").GetComponent<Image>().sprite = green;
        GameObject.Find("Themes").SetActive(false);
        PlayerPrefs.SetString("Theme", "green");
    }

    public void SetOrangeBackground()
    {
        GameObject.Find("Panel").GetComponent<Image>().sprite = orange;
        // Here the theme is saved before Themes is looked up and a failed lookup is swallowed, so
        // orange is kept even when Themes is absent; the other handlers throw before saving in
        // that case.
        PlayerPrefs.SetString("Theme", "orange");
        try
        {
            GameObject.Find("Themes").SetActive(false);
        }
        catch { }
    }

    public void SetPurpleBackground()
    {
        GameObject.Find("Panel").GetComponent<Image>().sprite = purple;
        GameObject.Find("Themes").SetActive(false);
        PlayerPrefs.SetString("Theme", "purple");
    }
}
