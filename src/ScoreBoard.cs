/*
 * Keeps the score for one play, starting at 0, and mirrors it into this object's Text. ScoreHit
 * adds 1, or the given points (1 to 3 from BallController). GetScore returns the total.
 */
using UnityEngine;
using UnityEngine.UI;

public class ScoreBoard : MonoBehaviour
{
    private int score;
    private Text scoreText;
    private Color textColor;
    

    void Start()
    {
        scoreText = GetComponent<Text>();
        scoreText.text = score.ToString();
    }

    public void ScoreHit()
    {
        score = score + 1;
        scoreText.text = score.ToString();
    }

    public void ScoreHit(int hitPoint)
    {
        score = score + hitPoint;
        scoreText.text = score.ToString();
    }

    public int GetScore() // metoda s kojom se dohvati zadnji score koji je rezultat gameplaya
    {
        return score;
    }
}
