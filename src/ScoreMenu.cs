/*
 * Shows a stored score on this object's Text, either the last score or the high score as the
 * inspector flag picks, and reveals the new-high-score object when the two stored values are
 * equal.
 */
using UnityEngine;
using UnityEngine.UI;

public class ScoreMenu : MonoBehaviour
{
    [SerializeField] GameObject newHighScore;

    int score, highScore;

    [Tooltip("true = score, false = high score")]
    [SerializeField] bool scoreOrHighScore;

    // Start is called before the first frame update
    void Start()
    {
        score = PlayerPrefs.GetInt("Score", 0);
        highScore = PlayerPrefs.GetInt("HighScore", 0);

        // With neither key stored both read as 0, so they are equal and the object is shown then
        // too.
        if(score == highScore)
        {
            newHighScore.SetActive(true);
        }

        if(scoreOrHighScore)
        {
            SetScore();
        }
        else
        {
            SetHighScore();
        }
    }

    void SetScore()
    {
        gameObject.GetComponent<Text>().text = "" + score;
    }

    void SetHighScore()
    {
        gameObject.GetComponent<Text>().text = "" + highScore;
    }
}
