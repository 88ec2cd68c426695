/*
 * Same saved-skin lookup as SetBallSkin, but it writes the chosen sprite to a UI Image, so the
 * ball can appear on a canvas with the identical index scheme.
 */
using UnityEngine;
using UnityEngine.UI;

public class SetBallSkinUI : MonoBehaviour
{
    /// <summary>
    /// These 28 sprites are assigned separately from SetBallSkin's, so adding a skin means adding a
    /// field and a case in both classes and keeping their numbering the same.
    /// </summary>
    [SerializeField] Sprite skin00, skin01, skin02, skin03, skin04, skin05, skin06, skin07, skin08, skin09, skin10, skin11, skin12, skin13, skin14, skin15, skin16, skin17, skin18, skin19, skin20, skin21, skin22, skin23, skin24, skin25, skin26, skin27;

    /// <summary>
    /// Running in Awake sets the Image before the canvas is first drawn.
    /// </summary>
    private void Awake()
    {
        // Reads the same "Skin" key with the same default; values the switch does not list leave
        // the Image sprite as authored.
        switch(PlayerPrefs.GetInt("Skin", SkinIndex.skin00.GetHashCode()))
        {
            // Needs an Image component on this GameObject; without one GetComponent returns null
            // and the assignment throws.
            case 0: gameObject.GetComponent<Image>().sprite = skin00;
                break;
            case 1: gameObject.GetComponent<Image>().sprite = skin01;
                break;
            case 2: gameObject.GetComponent<Image>().sprite = skin02;
                break;
            case 3: gameObject.GetComponent<Image>().sprite = skin03;
                break;
            case 4: gameObject.GetComponent<Image>().sprite = skin04;
                break;
            case 5: gameObject.GetComponent<Image>().sprite = skin05;
                break;
            case 6: gameObject.GetComponent<Image>().sprite = skin06;
                break;
            case 7: gameObject.GetComponent<Image>().sprite = skin07;
                break;
            case 8: gameObject.GetComponent<Image>().sprite = skin08;
                break;
            case 9: gameObject.GetComponent<Image>().sprite = skin09;
                break;
            case 10: gameObject.GetComponent<Image>().sprite = skin10;
                break;
            case 11: gameObject.GetComponent<Image>().sprite = skin11;
                break;
            case 12: gameObject.GetComponent<Image>().sprite = skin12;
                break;
            case 13: gameObject.GetComponent<Image>().sprite = skin13;
                break;
            case 14: gameObject.GetComponent<Image>().sprite = skin14;
                break;
            case 15: gameObject.GetComponent<Image>().sprite = skin15;
                break;
            case 16: gameObject.GetComponent<Image>().sprite = skin16;
                break;
            case 17: gameObject.GetComponent<Image>().sprite = skin17;
                break;
            case 18: gameObject.GetComponent<Image>().sprite = skin18;
                break;
            case 19: gameObject.GetComponent<Image>().sprite = skin19;
                break;
            case 20: gameObject.GetComponent<Image>().sprite = skin20;
                break;
            case 21: gameObject.GetComponent<Image>().sprite = skin21;
                break;
            case 22: gameObject.GetComponent<Image>().sprite = skin22;
                break;
            case 23: gameObject.GetComponent<Image>().sprite = skin23;
                break;
            case 24: gameObject.GetComponent<Image>().sprite = skin24;
                break;
            case 25: gameObject.GetComponent<Image>().sprite = skin25;
                break;
            case 26: gameObject.GetComponent<Image>().sprite = skin26;
                break;
            // For example a stored 27 picks skin27, while a stored 28 would match no case at all.
            case 27: gameObject.GetComponent<Image>().sprite = skin27;
                break;
        }
    }
}
