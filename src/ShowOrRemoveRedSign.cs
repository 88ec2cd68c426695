/*
 * Every frame, shows or hides this object's first child as a marker from PlayerPrefs values. Each
 * enabled flag writes the child's state in turn, so with several set the last enabled check, in
 * the order skinsButton, skin, moreGames, lootBox, wins.
 */
using UnityEngine;

public class ShowOrRemoveRedSign : MonoBehaviour
{
    [SerializeField] bool skinsButton, skin, lootBox, moreGames;

    void Update()
    {
        SetRedSignIfAllowed();
    }

    void SetRedSignIfAllowed()
    {
        if (skinsButton)
        {
            if (PlayerPrefs.GetInt("redSignSkinsButton", 0) == 1)
            {
                gameObject.transform.GetChild(0).gameObject.SetActive(true);
            }
            else
            {
                gameObject.transform.GetChild(0).gameObject.SetActive(false);
            }
        }
        if (skin)
        {
            // The key is this GameObject's own name; only the value 1 shows the marker, so the 2
            // that SetNewSkin writes hides it.
            if (PlayerPrefs.GetInt(gameObject.transform.name, 0) == 1)
            {
                gameObject.transform.GetChild(0).gameObject.SetActive(true);
            }
            else
            {
                gameObject.transform.GetChild(0).gameObject.SetActive(false);
            }
        }
        if (moreGames)
        {
            // The inverse rule: an absent or zero entry shows the marker and any other stored
            // value hides it.
            if (PlayerPrefs.GetInt(gameObject.transform.name, 0) == 0)
            {
                gameObject.transform.GetChild(0).gameObject.SetActive(true);
            }
            else
            {
                gameObject.transform.GetChild(0).gameObject.SetActive(false);
            }
        }
        if(lootBox)
        {
            // Example: a LootboxCount of 3 shows the marker, while 0 or a missing key hides it.
            if(PlayerPrefs.GetInt("LootboxCount") > 0)
            {
                gameObject.transform.GetChild(0).gameObject.SetActive(true);
            }
            else
            {
                gameObject.transform.GetChild(0).gameObject.SetActive(false);
            }
        }
    }

    public void RemoveRedSignSkinsButton()
    {
        if(skinsButton)
        {
            PlayerPrefs.SetInt("redSignSkinsButton", 0);
        }
    }
}
