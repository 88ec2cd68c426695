using UnityEngine;

public class TimeScaleReset : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        // Restores normal speed in case an earlier scene paused or slowed time.
        Time.timeScale = 1;
    }
}
