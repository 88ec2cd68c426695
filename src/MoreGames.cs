/*
 * Each public method opens one fixed external page through Application.OpenURL. None reads any
 * state or returns a value, so they differ only in the address they open.
 */
using UnityEngine;

public class MoreGames : MonoBehaviour
{
    public void BunnersLink()
    {
        Application.OpenURL("https://play.google.com/store/apps/details?id=com.examplestudio.bunners");
    }

    public void Donate()
    {
        Application.OpenURL("https://www.paypal.me/examplestudio");
    }

    public void Facebook()
    {
        Application.OpenURL("https://www.facebook.com/ExampleStudio/");
    }

    public void Youtube()
    {
        Application.OpenURL("https://www.youtube.com/channel/EXAMPLE_CHANNEL_ID?sub_confirmation=1");
    }

    public void Instagram()
    {
        Application.OpenURL("https://www.instagram.com/examplestudio/");
    }
}
