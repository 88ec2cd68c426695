/*
 * Turns on the BoxCollider2D of every child of this object's first child. This happens in Start,
 * which runs the first time the component is enabled.
 */
using UnityEngine;

public class EnableCollision : MonoBehaviour
{
    private GameObject firstChild; // prvo dijete čijoj se djeci uključuju collideri

    void Start()
    {
        firstChild = gameObject.transform.GetChild(0).gameObject;

        EnableCollider(firstChild);
    }

    private void EnableCollider(GameObject FirstChild)
    {
        foreach(Transform child in FirstChild.transform)
        {
            child.GetComponent<BoxCollider2D>().enabled = true;
        }
    }

}
