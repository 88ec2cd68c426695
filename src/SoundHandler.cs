/*
 * Keeps game sound in step with the "sound" PlayerPrefs flag, where 1 or no entry means on. On
 * Awake a worldCamera instance applies it to the global AudioListener volume and a menuItem
 * instance picks the "Sounds" icon; SoundOnOff flips the flag and updates both.
 */
using UnityEngine;
using UnityEngine.UI;

public class SoundHandler : MonoBehaviour
{
    [SerializeField] Sprite soundOFF, soundON;
    [SerializeField] bool menuItem;
    [SerializeField] bool worldCamera;

    private void Awake()
    {
        SetVolumeInWorldScene();
        ChoseInitialSprite();
    }

    void SetVolumeInWorldScene()
    {
        if (worldCamera)
        {
            if (PlayerPrefs.GetInt("sound", 1) == 1)
            {
                AudioListener.volume = 1f;
            }
            else
            {
                AudioListener.volume = 0f;
            }
        }
    }

    void ChoseInitialSprite()
    {
        if (menuItem)
        {
            if (PlayerPrefs.GetInt("sound", 1) == 1)
            {
                // Find only locates active objects, so "Sounds" must be active when this runs.
                GameObject.Find("Sounds").GetComponent<Image>().sprite = soundON;
            }
            else
            {
                GameObject.Find("Sounds").GetComponent<Image>().sprite = soundOFF;
            }
        }
    }

    public void SoundOnOff()
    {
        if(PlayerPrefs.GetInt("sound", 1) == 1)
        {
            PlayerPrefs.SetInt("sound", 0);
            GameObject.Find("Sounds").GetComponent<Image>().sprite = soundOFF;
            // AudioListener.volume is global, so this mutes every audio source in the scene, not
            // just this object.
            AudioListener.volume = 0;
        }
        else
        {
            PlayerPrefs.SetInt("sound", 1);
            GameObject.Find("Sounds").GetComponent<Image>().sprite = soundON;
            AudioListener.volume = 1;
        }
    }
}
