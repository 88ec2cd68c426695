/*
 * Toggles three settings objects: if all are inactive it shows them, otherwise it plays each one's
 * closing animation and deactivates all three after a short delay.
 */
using UnityEngine;

public class SettingsButton : MonoBehaviour
{
    [SerializeField] GameObject Sound, Vibration, Themes;

    public void EnableDisableSettings()
    {
        if (Sound.activeSelf == false && Vibration.activeSelf == false && Themes.activeSelf == false)
        {
            Sound.SetActive(true);
            Vibration.SetActive(true);
            Themes.SetActive(true);
        }
        else
        {
            Sound.GetComponent<Animator>().Play("SettingsAnimationB");
            Vibration.GetComponent<Animator>().Play("SettingsAnimationB");
            Themes.GetComponent<Animator>().Play("SettingsAnimationB");
            // The delay lets "SettingsAnimationB" play before the objects vanish; a second press
            // within it finds them still active, so the animation restarts and a second
            // DisableObjects is scheduled.
            Invoke("DisableObjects", 0.33333f);
        }
    }

    void DisableObjects()
    {
        Sound.SetActive(false);
        Vibration.SetActive(false);
        Themes.SetActive(false);
    }
}
