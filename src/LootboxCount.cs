using UnityEngine;
using UnityEngine.UI;

public class LootboxCount : MonoBehaviour
{
    // Update is called once per frame
    void Update()
    {
        // Reads the stored count every frame, so changes show at once. Shows 0 when no value is
        // stored.
        string lootboxCountString = PlayerPrefs.GetInt("LootboxCount", 0).ToString();
        transform.GetComponent<Text>().text = lootboxCountString;
    }
}
