/*
 * Shows a skin button as unlocked or hidden, based on the PlayerPrefs value stored under this
 * object's own name. It checks at Start and again every frame, so unlocks written while the screen
 * is open appear at once. A value of 1 or 2 shows skinSprite and accepts clicks. Anything else
 * shows misterySprite with raycastTarget off, so the button can't be clicked.
 */
using UnityEngine;
using UnityEngine.UI;

public class CheckIfUnlocked : MonoBehaviour
{
    [SerializeField] private Sprite skinSprite;
    [SerializeField] private Sprite misterySprite;

    void Start()
    {
        CheckStatus();
    }

    void Update()
    {
        CheckStatus();
    }

    private void CheckStatus() // provjera je li skin s imenom ovog objekta otključan
    {
        if(PlayerPrefs.GetInt(gameObject.name, 0) == 1 || PlayerPrefs.GetInt(gameObject.name, 0) == 2)
        {
            Image image = gameObject.GetComponent<Image>();
            image.sprite = skinSprite;
            image.raycastTarget = true;
        }
        else
        {
            Image image = gameObject.GetComponent<Image>();
            image.sprite = misterySprite;
            image.raycastTarget = false;
        }
    }
}
