/*
 * Loads the scene at build index 1 four seconds after this object wakes, through a delayed Invoke.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class LoadNextScene : MonoBehaviour
{

    void Awake() 
    {
        Invoke("LoadScene", 4f);
    }

    private void LoadScene()
     {
        SceneManager.LoadScene(1);
    }

}
