using System.Linq.Expressions;
using UnityEngine;
using UnityEngine.SceneManagement;

public class TapToPlay : MonoBehaviour
{
    // Start is called before the first frame update
    void Start() {   }

    // Update is called once per frame
    void Update()
    {
        // A left click or first touch anywhere loads the scene at build index 2.
        if (Input.GetMouseButtonDown(0))
        {
            SceneManager.LoadScene(2);
        }
    }

    public void Tap()
    {
        SceneManager.LoadScene(2);
    }

    public void TapToMenu()
    {
        SceneManager.LoadScene(1);
    }

    public void TapToMoreGames()
    {
        SceneManager.LoadScene(4);
        // Set right after requesting scene 4, so that scene can read it.
        PlayerPrefs.SetInt("MoreGames", 1);
    }
}
