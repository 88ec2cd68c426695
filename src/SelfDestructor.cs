/*
 * Destroys its own GameObject timer seconds after Start.
 */
using UnityEngine;

public class SelfDestructor : MonoBehaviour
{
    [Tooltip("In seconds")]
    [SerializeField] float timer = 17f;
    void Start()
    {
        // Invoke finds the method by its name, so renaming SelfDestroy stops it without any error.
        Invoke("SelfDestroy", timer);
    }

    void SelfDestroy()
    {
        Destroy(gameObject);
    }
}
