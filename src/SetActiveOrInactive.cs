/*
 * Public handlers that toggle, hide or show this GameObject, deciding by its own activeSelf flag,
 * so a parent being inactive does not change which branch runs.
 */
using UnityEngine;

public class SetActiveOrInactive : MonoBehaviour
{
    public void ActivateOrDeactivate()
    {
        if(gameObject.activeSelf)
        {
            gameObject.SetActive(false);
        }
        else
        {
            gameObject.SetActive(true);
        }
    }

    public void DeactivateObject()
    {
        if (gameObject.activeSelf)
        {
            gameObject.SetActive(false);
        }
    }

    public void ActivateObject()
    {
        if(!gameObject.activeSelf)
        {
            gameObject.SetActive(true);
        }
    }
}
