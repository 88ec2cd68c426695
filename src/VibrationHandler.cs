/*
 * Keeps a vibration setting in PlayerPrefs under "vibration", 1 on and 0 off, defaulting to on,
 * and mirrors it in the Image sprite of the active object named Vibrations.
 */
using UnityEngine;
using UnityEngine.UI;

public class VibrationHandler : MonoBehaviour
{
    [SerializeField] Sprite vibrationOFF;
    [SerializeField] Sprite vibrationON;

    private void Awake()
    {
        ChoseInitialSprite();
    }

    void ChoseInitialSprite()
    {
        if (PlayerPrefs.GetInt("vibration", 1) == 1)
        {
            GameObject.Find("Vibrations").GetComponent<Image>().sprite = vibrationON;
        }
        else
        {
            GameObject.Find("Vibrations").GetComponent<Image>().sprite = vibrationOFF;
        }
    }

    public void VibrationOnOff()
    {
        // Any stored value other than 1 reads as off, so toggling it writes 1.
        if (PlayerPrefs.GetInt("vibration", 1) == 1)
        {
            PlayerPrefs.SetInt("vibration", 0);
            GameObject.Find("Vibrations").GetComponent<Image>().sprite = vibrationOFF;
        }
        else
        {
            PlayerPrefs.SetInt("vibration", 1);
            GameObject.Find("Vibrations").GetComponent<Image>().sprite = vibrationON;
        }
    }

}
