using UnityEngine;
using UnityEngine.UI;

public class LootboxReward : MonoBehaviour
{
    void Awake()
    {
        Reward();
    }

    /// <summary>
    /// Returns false when the first-game box was just given, so the random bonus is skipped that
    /// time.
    /// </summary>
    private bool RewardFirstGame() // first game rewards 1 lootbox
    {
        if(PlayerPrefs.GetInt("FirstGame", 0) == 0)
        {
            PlusOneLootbox();
            PlayerPrefs.SetInt("FirstGame", 1);
            return false;
        }
        return true;
    }

    private void Reward()
    {
        if(RewardFirstGame())
        {
            // Range(1, 4) yields 1 to 3.
            int rand = Random.Range(1, 4); // šansa 1 od 3 za bonus lootbox ako je score veći od 20
            if(rand == 1 && PlayerPrefs.GetInt("Score", 0) > 20)
            {
                PlusOneLootbox();
            }
            else
            {
                // Hides the reward display when no box was given.
                gameObject.SetActive(false);
            }
        }
    }

    private static void PlusOneLootbox()
    {
        int lootboxCount = PlayerPrefs.GetInt("LootboxCount", 0); // Defaultna vrijednost nule za ovaj key ima smisla za first play, nema lootboxa.
        lootboxCount++;
        PlayerPrefs.SetInt("LootboxCount", lootboxCount);
    }
}
