/*
 * Asks the engine to target 60 frames per second as soon as this object wakes.
 */
using UnityEngine;

public class FramerateTarget : MonoBehaviour
{
    void Awake()
    {
        Application.targetFrameRate = 60;
    }
}
