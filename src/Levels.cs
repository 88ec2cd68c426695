/*
 * Spawns levels in order from nine prefab slots, each copy placed at this object's position with
 * no rotation. Start places the first level. BallController calls SpawnNewLevel again 0.2 seconds
 * after the ball hits a cube under the object named CubesLast, so each clear advances one level.
 */
using UnityEngine;

public class Levels : MonoBehaviour
{
    [SerializeField] private GameObject Level1; // Objekt levela 1
    [SerializeField] private GameObject Level2;
    [SerializeField] private GameObject Level3;
    [SerializeField] private GameObject Level4;
    [SerializeField] private GameObject Level5;
    [SerializeField] private GameObject Level6;
    [SerializeField] private GameObject Level7;
    [SerializeField] private GameObject Level8;
    [SerializeField] private GameObject Level9;

    /// <summary>
    /// Number of the next level to spawn. It only grows, so after nine spawns every later call
    /// falls through to the default case.
    /// </summary>
    private int level = 1; // Brojač koji broji levele

    void Start()
    {
        SpawnNewLevel();     
    }

    public void SpawnNewLevel() // Metoda za instanciranje novih levela 
    {
        // Example: the third call sees level 3, spawns Level3 and leaves level at 4. The tenth
        // call sees 10 and reuses Level9, as does every call after it.
        switch (level)
        {
            case 1:
                Instantiate(Level1, gameObject.transform.position, Quaternion.identity);
                break;
            case 2:
                Instantiate(Level2, gameObject.transform.position, Quaternion.identity);
                break;
            case 3:
                Instantiate(Level3, gameObject.transform.position, Quaternion.identity);
                break;
            case 4:
                Instantiate(Level4, gameObject.transform.position, Quaternion.identity);
                break;
            case 5:
                Instantiate(Level5, gameObject.transform.position, Quaternion.identity);
                break;
            case 6:
                Instantiate(Level6, gameObject.transform.position, Quaternion.identity);
                break;
            case 7:
                Instantiate(Level7, gameObject.transform.position, Quaternion.identity);
                break;
            case 8:
                Instantiate(Level8, gameObject.transform.position, Quaternion.identity);
                break;
            case 9:
                Instantiate(Level9, gameObject.transform.position, Quaternion.identity);
                break;
            default:
                Instantiate(Level9, gameObject.transform.position, Quaternion.identity);
                break;
        }
        // Incremented after spawning, so the next call picks the following prefab.
        level++;
    }

}
