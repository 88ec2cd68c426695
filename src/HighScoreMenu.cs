using UnityEngine;
using UnityEngine.UI;

public class HighScoreMenu : MonoBehaviour
{
    private int highScore;

    void Start()
    {
        SetMenuHighScore();   
    }

    private void SetMenuHighScore()
    {
        highScore = PlayerPrefs.GetInt("HighScore", 0); // (ključ, defaultVrijednost) u ovom slučaju defaultVrijednost == 0
        // A stored high score of 0 and no stored value both show an empty text.
        if(highScore != 0)
        {
            gameObject.GetComponent<Text>().text = highScore.ToString(); // Ukoliko je highScore drukčiji od 0 onda se u text objekta upisuje highScore
        }
        else
        {
            gameObject.GetComponent<Text>().text = string.Empty; // Ukoliko je prvo pokretanje igrice onda stavi objekt na empty
        }
    }
}
