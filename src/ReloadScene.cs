/*
 * Loads the scene at build index 3, either at once through Reload or one second later through
 * SceneReload.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class ReloadScene : MonoBehaviour
{
    public void SceneReload()
    {
        Invoke("Reload", 1);
    }

    public void Reload()
    {
        SceneManager.LoadScene(3);
    }

}
