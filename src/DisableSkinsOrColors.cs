/*
 * Each method hides one named menu panel by finding it with GameObject.Find and deactivating it.
 * Find only returns active objects, so if the panel is missing or already hidden, the resulting
 * null exception is caught and the call does nothing.
 */
using UnityEngine;

public class DisableSkinsOrColors : MonoBehaviour
{
    public void DisableSkins()
    {
        try
        {
            GameObject.Find("Skins").SetActive(false);
        }
        catch(System.Exception)
        {

        }
    }

    public void DisableThemes()
    {
        try
        {
            GameObject.Find("Themes").SetActive(false);
        }
        catch(System.Exception)
        {

        }
    }

    public void DisableLoot()
    {
        try
        {
            GameObject.Find("Loot").SetActive(false);
        }
        catch(System.Exception)
        {

        }
    }

    public void DisableLeaderboards()
    {
        try
        {
            GameObject.Find("Leaderboards").SetActive(false);
        }
        catch(System.Exception)
        {

        }
    }

}
