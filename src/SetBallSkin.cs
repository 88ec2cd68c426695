/*
 * Applies the saved skin choice to this object's SpriteRenderer when the object wakes. The stored
 * "Skin" integer, written by SetNewSkin from SkinIndex values, picks one of 28 inspector-assigned
 * sprites through a switch.
 */
using UnityEngine;

public class SetBallSkin : MonoBehaviour
{
    /// <summary>
    /// The case labels 0 to 27 are compared with whatever SkinIndex.skinNN.GetHashCode() SetNewSkin
    /// saved, so those values and these labels must line up for the right sprite to appear; an
    /// unassigned field sets the sprite to null.
    /// </summary>
    [SerializeField] Sprite skin00, skin01, skin02, skin03, skin04, skin05, skin06, skin07, skin08, skin09, skin10, skin11, skin12, skin13, skin14, skin15, skin16, skin17, skin18, skin19, skin20, skin21, skin22, skin23, skin24, skin25, skin26, skin27;

    /// <summary>
    /// Awake runs before any Start, so the sprite is in place before the first frame is drawn and
    /// before other scripts read it in their Start.
    /// </summary>
    private void Awake()
    {
        // With no "Skin" key the default is SkinIndex.skin00's hash code, the same value SetSkin00
        // stores; a value outside 0 to 27 matches no case and leaves the sprite set in the scene
        // untouched.
        switch(PlayerPrefs.GetInt("Skin", SkinIndex.skin00.GetHashCode()))
        {
            // GetComponent runs only inside the chosen case, so one lookup happens; without a
            // SpriteRenderer on this object it returns null and the assignment throws.
            case 0: gameObject.GetComponent<SpriteRenderer>().sprite = skin00;
                break;
            case 1: gameObject.GetComponent<SpriteRenderer>().sprite = skin01;
                break;
            case 2: gameObject.GetComponent<SpriteRenderer>().sprite = skin02;
                break;
            case 3: gameObject.GetComponent<SpriteRenderer>().sprite = skin03;
                break;
            case 4: gameObject.GetComponent<SpriteRenderer>().sprite = skin04;
                break;
            case 5: gameObject.GetComponent<SpriteRenderer>().sprite = skin05;
                break;
            case 6: gameObject.GetComponent<SpriteRenderer>().sprite = skin06;
                break;
            case 7: gameObject.GetComponent<SpriteRenderer>().sprite = skin07;
                break;
            case 8: gameObject.GetComponent<SpriteRenderer>().sprite = skin08;
                break;
            case 9: gameObject.GetComponent<SpriteRenderer>().sprite = skin09;
                break;
            case 10: gameObject.GetComponent<SpriteRenderer>().sprite = skin10;
                break;
            case 11: gameObject.GetComponent<SpriteRenderer>().sprite = skin11;
                break;
            case 12: gameObject.GetComponent<SpriteRenderer>().sprite = skin12;
                break;
            case 13: gameObject.GetComponent<SpriteRenderer>().sprite = skin13;
                break;
            case 14: gameObject.GetComponent<SpriteRenderer>().sprite = skin14;
                break;
            case 15: gameObject.GetComponent<SpriteRenderer>().sprite = skin15;
                break;
            case 16: gameObject.GetComponent<SpriteRenderer>().sprite = skin16;
                break;
            case 17: gameObject.GetComponent<SpriteRenderer>().sprite = skin17;
                break;
            case 18: gameObject.GetComponent<SpriteRenderer>().sprite = skin18;
                break;
            case 19: gameObject.GetComponent<SpriteRenderer>().sprite = skin19;
                break;
            case 20: gameObject.GetComponent<SpriteRenderer>().sprite = skin20;
                break;
            case 21: gameObject.GetComponent<SpriteRenderer>().sprite = skin21;
                break;
            case 22: gameObject.GetComponent<SpriteRenderer>().sprite = skin22;
                break;
            case 23: gameObject.GetComponent<SpriteRenderer>().sprite = skin23;
                break;
            case 24: gameObject.GetComponent<SpriteRenderer>().sprite = skin24;
                break;
            case 25: gameObject.GetComponent<SpriteRenderer>().sprite = skin25;
                break;
            case 26: gameObject.GetComponent<SpriteRenderer>().sprite = skin26;
                break;
            // Example: a stored 27 lands here and shows skin27.
            case 27: gameObject.GetComponent<SpriteRenderer>().sprite = skin27;
                break;
        }
    }
}
