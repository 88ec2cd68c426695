/*
 * Runs the loot box opening on a UI screen. Opening spends one stored box at once, plays a spin
 * sound and animation, and two seconds later rolls one of 27 skins, records it in PlayerPrefs and
 * shows its sprite. While the roll is pending, the Canvas stops taking clicks. Child 0 holds the
 * box Image and Animator, with a UIParticleSystem under it; child 1 holds the message Text and its
 * own Animator.
 */
using UnityEngine;
using UnityEngine.UI;

public class OpenLoot : MonoBehaviour
{
    /// <summary>
    /// Sprites shown for each roll. The field number matches the PlayerPrefs key skinN written for
    /// the same roll.
    /// </summary>
    [SerializeField] private Sprite skin1;
    [SerializeField] private Sprite skin2;
    [SerializeField] private Sprite skin3;
    [SerializeField] private Sprite skin4;
    [SerializeField] private Sprite skin5;
    [SerializeField] private Sprite skin6;
    [SerializeField] private Sprite skin7;
    [SerializeField] private Sprite skin8;
    [SerializeField] private Sprite skin9;
    [SerializeField] private Sprite skin10;
    [SerializeField] private Sprite skin11;
    [SerializeField] private Sprite skin12;
    [SerializeField] private Sprite skin13;
    [SerializeField] private Sprite skin14;
    [SerializeField] private Sprite skin15;
    [SerializeField] private Sprite skin16;
    [SerializeField] private Sprite skin17;
    [SerializeField] private Sprite skin18;
    [SerializeField] private Sprite skin19;
    [SerializeField] private Sprite skin20;
    [SerializeField] private Sprite skin21;
    [SerializeField] private Sprite skin22;
    [SerializeField] private Sprite skin23;
    [SerializeField] private Sprite skin24;
    [SerializeField] private Sprite skin25;
    [SerializeField] private Sprite skin26;
    [SerializeField] private Sprite skin27;

    [SerializeField] private GameObject openedParticles;
    [SerializeField] private Sprite misterySprite;

    [SerializeField] private AudioClip spin;
    [SerializeField] private AudioClip soundOpened;

    public void OpenLootbox()
    {
        if(PlayerPrefs.GetInt("LootboxCount") > 0)
        {
            // Blocking raycasts on the Canvas stops every button under it, including a second
            // open, until ChangeToDefaultState restores them at the end of the reveal.
            GameObject.Find("Canvas").GetComponent<CanvasGroup>().blocksRaycasts = false;
            PlayAudioClip(spin);
            transform.GetChild(1).GetComponent<Text>().text = string.Empty;
            transform.GetChild(0).GetComponent<Animator>().enabled = true;
            // The reveal runs two seconds later, while the box is taken from the count straight
            // away below.
            Invoke("OpeningLootbox", 2f);

            // The check above ensures the count was at least 1, so storing it less one never goes
            // below 0.
            int lootboxCount = PlayerPrefs.GetInt("LootboxCount", 0);
            lootboxCount--;
            PlayerPrefs.SetInt("LootboxCount", lootboxCount);
        }
        else
        {
            transform.GetChild(1).GetComponent<Text>().text = "No loot box available!";
            // Layer -1 with normalized time 0 restarts ErrorAnimation from its beginning, so every
            // tap with no boxes replays it.
            transform.GetChild(1).GetComponent<Animator>().Play("ErrorAnimation", -1, 0f); // Play animation ErrorAnimation
        }
    }

    private void PlayAudioClip(AudioClip audioClip)
    {
        AudioSource audioSource = gameObject.GetComponent<AudioSource>();
        audioSource.clip = audioClip;
        audioSource.Play();
    }

    private void OpeningLootbox()
    {
        // Integer Random.Range excludes 28, so rand runs from 1 to 27 and each skin has a 1 in 27
        // chance.
        int rand = Random.Range(1, 28);
        string skin = "skin" + rand.ToString();
        // Only a stored 0 counts as new. Example: rand 5 with skin5 at 0 stores 1 and announces a
        // new ball. Any other value, including 2, is left unchanged and shows Duplicate!.
        // CheckIfUnlocked reads the same key when an object is named skinN.
        if(PlayerPrefs.GetInt(skin, 0) == 0)
        {
            PlayerPrefs.SetInt(skin, 1);
            transform.GetChild(1).GetComponent<Text>().text = "New ball unlocked!";
            ShowRedSignOnSkinsButton();
        }
        else
        {
            transform.GetChild(1).GetComponent<Text>().text = "Duplicate!";
        }

        // Stops the spin and shows the sprite for the same rand that chose the key.
        transform.GetChild(0).GetComponent<Animator>().enabled = false;
        transform.GetChild(0).GetComponent<Image>().sprite = LootboxDropSprite(rand);

        PlayAudioClip(soundOpened);
        // Plays the particle effect on the first child of the box image.
        transform.GetChild(0).gameObject.transform.GetChild(0).gameObject.GetComponent<UIParticleSystem>().Play();
        ChangeToDefaultState();
    }

    private void ShowRedSignOnSkinsButton()
    {
        // Activates child 0 of SkinsButton as a marker and stores redSignSkinsButton = 1 in
        // PlayerPrefs, so the flag persists.
        GameObject.Find("SkinsButton").gameObject.transform.GetChild(0).gameObject.SetActive(true);
        PlayerPrefs.SetInt("redSignSkinsButton", 1);
    }

    private void ChangeToDefaultState()
    {
        // Restores the clicks blocked in OpenLootbox. This is the last step of OpeningLootbox.
        GameObject.Find("Canvas").GetComponent<CanvasGroup>().blocksRaycasts = true;
    }

    /// <summary>
    /// Maps rand 1 to 27 onto the matching skin field. OpeningLootbox only passes values in that
    /// range.
    /// </summary>
    private Sprite LootboxDropSprite(int rand)
    {
        switch(rand)
        {
            case 1:
                return skin1;
            case 2:
                return skin2;
            case 3:
                return skin3;
            case 4:
                return skin4;
            case 5:
                return skin5;
            case 6:
                return skin6;
            case 7:
                return skin7;
            case 8:
                return skin8;
            case 9:
                return skin9;
            case 10:
                return skin10;
            case 11:
                return skin11;
            case 12:
                return skin12;
            case 13:
                return skin13;
            case 14:
                return skin14;
            case 15:
                return skin15;
            case 16:
                return skin16;
            case 17:
                return skin17;
            case 18:
                return skin18;
            case 19:
                return skin19;
            case 20:
                return skin20;
            case 21:
                return skin21;
            case 22:
                return skin22;
            case 23:
                return skin23;
            case 24:
                return skin24;
            case 25:
                return skin25;
            case 26:
                return skin26;
            case 27:
                return skin27;
            default:
                return skin1;
        }
    }

}
