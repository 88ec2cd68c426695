/*
 * When this object starts, it turns off the BoxCollider2D on every child of its first child; each
 * of those children must have one.
 */
using UnityEngine;

public class DisableCollision : MonoBehaviour
{
    private GameObject firstChild; // prvo dijete čijoj se djeci isključuju collideri

    void Start()
    {
        firstChild = gameObject.transform.GetChild(0).gameObject;

        DisableCollider(firstChild);
    }

    private void DisableCollider(GameObject FirstChild)
    {
        foreach(Transform child in FirstChild.transform)
        {
            child.GetComponent<BoxCollider2D>().enabled = false;
        }
    }

}
