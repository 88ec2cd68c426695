/*
 * Enables collision for this object's children one at a time. Start enables child 0's
 * EnableCollision, and each InvokeEnableChildCollision call enables the next child 0.04 seconds
 * later.
 */
using UnityEngine;

public class LevelCollisionHandler : MonoBehaviour
{
    private int childIndex;

    void Start()
    {
        EnableChildCollision();   
    }

    public void InvokeEnableChildCollision()
    {
        Invoke("EnableChildCollision", 0.04f);
    }

    public void EnableChildCollision()
    {
        GameObject child = transform.GetChild(childIndex).gameObject;
        child.transform.GetComponent<EnableCollision>().enabled = true;
        childIndex++;
    }
}
