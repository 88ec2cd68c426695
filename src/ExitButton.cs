using UnityEngine;
using UnityEngine.UI;

public class ExitButton : MonoBehaviour
{
    [SerializeField] private GameObject themes; // Objekt za Canvas koji sadrži theme
    [SerializeField] private GameObject skins; // Objekt za Canvas koji sadrži skinove
    [SerializeField] private GameObject lootbox; // Objekt za Canvas koji sadrži lootbox

    // Update is called once per frame
    void Update()
    {
        // Hides this button once all three panels are closed. It never shows itself again.
        if(themes.activeSelf == false && skins.activeSelf == false && lootbox.activeSelf == false)
        {
            gameObject.SetActive(false);
        }
    }
}
