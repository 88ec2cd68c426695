/*
 * Skin-selection handlers: each public SetSkinNN passes its sprite pair and its SkinIndex value to
 * SetSkin, which closes the "Skins" object, saves the index under "Skin" and shows the ball sprite
 * on "BallMenu". Every handler but SetSkin00 also sets a per-skin key such as "skin5" to 2, a
 * value ShowOrRemoveRedSign reads when a skin object carries that key as its name. SetBallSkin and
 * SetBallSkinUI read the saved index later.
 */
using UnityEngine;
using UnityEngine.UI;

public class SetNewSkin : MonoBehaviour
{
    /// <summary>
    /// The NN and NNball fields pair up by number, and each handler must pass the pair and the
    /// SkinIndex member with the same number so the saved index matches what SetBallSkin shows.
    /// </summary>
    [SerializeField] Sprite skin00, skin01, skin02, skin03, skin04, skin05, skin06, skin07, skin08, skin09, skin10, skin11, skin12, skin13, skin14, skin15, skin16, skin17, skin18, skin19, skin20, skin21, skin22, skin23, skin24, skin25, skin26, skin27, skin00ball, skin01ball, skin02ball, skin03ball, skin04ball, skin05ball, skin06ball, skin07ball, skin08ball, skin09ball, skin10ball, skin11ball, skin12ball, skin13ball, skin14ball, skin15ball, skin16ball, skin17ball, skin18ball, skin19ball, skin20ball, skin21ball, skin22ball, skin23ball, skin24ball, skin25ball, skin26ball, skin27ball;

    public void SetSkin00()
    {
        // Unlike the other handlers, this one writes no per-skin key.
        SetSkin(skin00, skin00ball, SkinIndex.skin00.GetHashCode());
    }

    public void SetSkin01()
    {
        SetSkin(skin01, skin01ball, SkinIndex.skin01.GetHashCode());
        // ShowOrRemoveRedSign shows a skin's marker only for the value 1, so storing 2 hides it
        // for an object named "skin1"; keys here carry no leading zero, unlike the field names.
        PlayerPrefs.SetInt("skin1", 2);
    }

    public void SetSkin02()
    {
        SetSkin(skin02, skin02ball, SkinIndex.skin02.GetHashCode());
        PlayerPrefs.SetInt("skin2", 2);
    }

    public void SetSkin03()
    {
        SetSkin(skin03, skin03ball, SkinIndex.skin03.GetHashCode());
        PlayerPrefs.SetInt("skin3", 2);
    }

    public void SetSkin04()
    {
        SetSkin(skin04, skin04ball, SkinIndex.skin04.GetHashCode());
        PlayerPrefs.SetInt("skin4", 2);
    }

    public void SetSkin05()
    {
        SetSkin(skin05, skin05ball, SkinIndex.skin05.GetHashCode());
        PlayerPrefs.SetInt("skin5", 2);
    }

    public void SetSkin06()
    {
        SetSkin(skin06, skin06ball, SkinIndex.skin06.GetHashCode());
        PlayerPrefs.SetInt("skin6", 2);
    }

    public void SetSkin07()
    {
        SetSkin(skin07, skin07ball, SkinIndex.skin07.GetHashCode());
        PlayerPrefs.SetInt("skin7", 2);
    }

    public void SetSkin08()
    {
        SetSkin(skin08, skin08ball, SkinIndex.skin08.GetHashCode());
        PlayerPrefs.SetInt("skin8", 2);
    }

    public void SetSkin09()
    {
        SetSkin(skin09, skin09ball, SkinIndex.skin09.GetHashCode());
        PlayerPrefs.SetInt("skin9", 2);
    }

    public void SetSkin10()
    {
        SetSkin(skin10, skin10ball, SkinIndex.skin10.GetHashCode());
        PlayerPrefs.SetInt("skin10", 2);
    }

    public void SetSkin11()
    {
        SetSkin(skin11, skin11ball, SkinIndex.skin11.GetHashCode());
        PlayerPrefs.SetInt("skin11", 2);
    }

    public void SetSkin12()
    {
        SetSkin(skin12, skin12ball, SkinIndex.skin12.GetHashCode());
        PlayerPrefs.SetInt("skin12", 2);
    }

    public void SetSkin13()
    {
        SetSkin(skin13, skin13ball, SkinIndex.skin13.GetHashCode());
        PlayerPrefs.SetInt("skin13", 2);
    }

    public void SetSkin14()
    {
        SetSkin(skin14, skin14ball, SkinIndex.skin14.GetHashCode());
        PlayerPrefs.SetInt("skin14", 2);
    }

    public void SetSkin15()
    {
        SetSkin(skin15, skin15ball, SkinIndex.skin15.GetHashCode());
        PlayerPrefs.SetInt("skin15", 2);
    }

    public void SetSkin16()
    {
        SetSkin(skin16, skin16ball, SkinIndex.skin16.GetHashCode());
        PlayerPrefs.SetInt("skin16", 2);
    }

    public void SetSkin17()
    {
        SetSkin(skin17, skin17ball, SkinIndex.skin17.GetHashCode());
        PlayerPrefs.SetInt("skin17", 2);
    }

    public void SetSkin18()
    {
        SetSkin(skin18, skin18ball, SkinIndex.skin18.GetHashCode());
        PlayerPrefs.SetInt("skin18", 2);
    }

    public void SetSkin19()
    {
        SetSkin(skin19, skin19ball, SkinIndex.skin19.GetHashCode());
        PlayerPrefs.SetInt("skin19", 2);
    }

    public void SetSkin20()
    {
        SetSkin(skin20, skin20ball, SkinIndex.skin20.GetHashCode());
        PlayerPrefs.SetInt("skin20", 2);
    }

    public void SetSkin21()
    {
        SetSkin(skin21, skin21ball, SkinIndex.skin21.GetHashCode());
        PlayerPrefs.SetInt("skin21", 2);
    }

    public void SetSkin22()
    {
        SetSkin(skin22, skin22ball, SkinIndex.skin22.GetHashCode());
        PlayerPrefs.SetInt("skin22", 2);
    }

    public void SetSkin23()
    {
        SetSkin(skin23, skin23ball, SkinIndex.skin23.GetHashCode());
        PlayerPrefs.SetInt("skin23", 2);
    }

    public void SetSkin24()
    {
        SetSkin(skin24, skin24ball, SkinIndex.skin24.GetHashCode());
        PlayerPrefs.SetInt("skin24", 2);
    }

    public void SetSkin25()
    {
        SetSkin(skin25, skin25ball, SkinIndex.skin25.GetHashCode());
        PlayerPrefs.SetInt("skin25", 2);
    }

    public void SetSkin26()
    {
        SetSkin(skin26, skin26ball, SkinIndex.skin26.GetHashCode());
        PlayerPrefs.SetInt("skin26", 2);
    }

    public void SetSkin27()
    {
        SetSkin(skin27, skin27ball, SkinIndex.skin27.GetHashCode());
        PlayerPrefs.SetInt("skin27", 2);
    }

    /// <summary>
    /// Find only sees active objects, so Skins and BallMenu must be active when a handler runs; a
    /// missing Skins throws here before the index is saved or the ball sprite changes.
    /// </summary>
    private void SetSkin(Sprite skinSprite, Sprite ballSprite, int skinIndex)
    {
        GameObject.Find("Skins").SetActive(false);
        // SetBallSkin and SetBallSkinUI switch on this index in Awake, so other objects show the
        // new skin only when they next wake, while BallMenu is updated at once below.
        PlayerPrefs.SetInt("Skin", skinIndex);
        // BallMenu needs a SpriteRenderer, not a UI Image like the objects handled by
        // SetBallSkinUI.
        GameObject.Find("BallMenu").GetComponent<SpriteRenderer>().sprite = ballSprite;
    }
}
