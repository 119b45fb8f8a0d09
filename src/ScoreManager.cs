/*
 * Counts the score as whole seconds of play. When SetScore is called at game over, it compares
 * that score with the best stored under the PlayerPrefs key highScore and updates the text and the
 * stored value.
 */
using UnityEngine;
using UnityEngine.UI;


public class ScoreManager : MonoBehaviour {

    public static ScoreManager instance;
    public float score;
    public int intScore;
    public Text scoreText;
    public Text bestScoreText;
    bool isFirstTime;

    void Start()
    {
        instance = this;
        if (!PlayerPrefs.HasKey("highScore"))
        {
            isFirstTime = true;
        }
    }
    // Highscore
    public void SetScore()
    {
        // No stored best exists yet, so the score is saved without comparison; for example, a
        // first run of 12 stores 12.
        if (isFirstTime)
        {
            bestScoreText.text = "Best : " + intScore.ToString();
            PlayerPrefs.SetInt("highScore", intScore);
        }
        else
        {
            int highscore = PlayerPrefs.GetInt("highScore", 0);
            // A tie keeps the stored value and shows it.
            if (highscore < intScore)
            {
                bestScoreText.text = "Best : " + intScore.ToString();
                PlayerPrefs.SetInt("highScore", intScore);
            }
            else
            {
                bestScoreText.text = "Best : " + highscore.ToString();
            }
        }

    }

    void Update()
    {
        if (Controller.isStartGame == true)
        {
            score += Time.deltaTime;
            intScore = ((int)score);
            scoreText.text = intScore.ToString();
        }

    }
}
