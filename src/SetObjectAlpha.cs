/*
 * Every frame, sets this button's normal and highlighted colors to full alpha while the linked
 * UIobject is active and to a lower fixed alpha while it is inactive.
 */
using UnityEngine;
using UnityEngine.UI;

public class SetObjectAlpha : MonoBehaviour
{
    [SerializeField] GameObject UIobject;

    void Update()
    {
        CheckState();
    }

    void CheckState()
    {
        if (UIobject.activeSelf)
        {
            SetButtonAlpha(1);
        }
        else
        {
            SetButtonAlpha(0.43137255f);
        }
    }

    void SetButtonAlpha(float alphaColor)
    {
        Button button = gameObject.transform.GetComponent<Button>();
        // ColorBlock is a struct, so the edited copy must be assigned back to button.colors for
        // the change to take effect.
        var colorsButton = button.colors;
        colorsButton.highlightedColor = new Color(255, 255, 255, alphaColor);
        colorsButton.normalColor = new Color(255, 255, 255, alphaColor);
        button.colors = colorsButton;
    }
}
