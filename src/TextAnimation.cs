/*
 * Makes a UI Text pulse endlessly: Start begins a fade-out, and each fade schedules the opposite
 * fade after the same one-second duration, so the two methods call each other in turn.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class TextAnimation : MonoBehaviour
{
    private float fadingDuration = 1f;

    // Start is called before the first frame update
    void Start()
    {
        TextFadeOut();
    }

    // Update is called once per frame
    void Update() { }

    /// <summary>
    /// Loads the scene after the active one in build order, but only if a key or mouse button is
    /// held when called.
    /// </summary>
    static void LoadNextScene()
    {
        if (Input.anyKey)
        {
            int currentSceneIndex = SceneManager.GetActiveScene().buildIndex;
            SceneManager.LoadScene(currentSceneIndex + 1);
        }
    }

    void TextFadeIn()
    {
        Text text = GetComponent<Text>();
        text.CrossFadeAlpha(1f, fadingDuration, false);
        // Invoke finds the method by name, so renaming either fade method silently stops the loop.
        Invoke("TextFadeOut", fadingDuration);
    }

    void TextFadeOut()
    {
        Text text = GetComponent<Text>();
        text.CrossFadeAlpha(0f, fadingDuration, false);
        Invoke("TextFadeIn", fadingDuration);
    }
}
