/*
 * Results panel for WLevel scenes. Start finds the level number from the scene name. countscore,
 * called with the final score, displays it, keeps a per-level high score in PlayerPrefs and calls
 * resultscore, which lights stars and then calls SaveMyGame to unlock the next level and store the
 * best star count. The other methods load scenes, or pause and resume by setting Time.timeScale.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;



public class WResult : MonoBehaviour
{

    private Text levelCleardText;
    public GameObject scoreText, highscoreText;
    public GameObject firststar, secoundstar, therdstar;
    /// <summary>
    /// Stays 0 when the scene is none of WLevel1 to WLevel20, so keys then read WLevel0.
    /// </summary>
    int CurrentLevel;
    private float Score;
    public float star1, star2, star3;
    private int stars, LevelAmount = 21;
    // Use this for initialization
    void Start()
    {

        scoreText.GetComponent<Text>();
        highscoreText.GetComponent<Text>();

        CheckCurrentLevel();

        // Score is still 0 here unless countscore has run, so no star is lit and nothing is saved
        // on load.
        if (Score > 0)
        {
            resultscore();
        }


    }



    // Update is called once per frame
    void Update()
    {
        if (PlayerPrefs.GetInt("NumOfTime") == 3)
        {
            Debug.Log("The ad is active");
            PlayerPrefs.DeleteKey("NumOfTime");

        }
    }

    public void countscore(float score)
    {

        // The score is truncated for stars and display but stored raw as the high score. For
        // example, 149.7 gives Score 149, misses a star1 of 150, and saves 149.7, which is shown
        // as 149.
        this.Score = (int)score;
        scoreText.GetComponent<Text>().text = ((int)score).ToString();

        // A missing key reads 0, so any positive first score is saved.
        if (PlayerPrefs.GetFloat("WLevel" + CurrentLevel.ToString() + "_highscore") < score)
        {
            PlayerPrefs.SetFloat("WLevel" + CurrentLevel.ToString() + "_highscore", score);
        }

        highscoreText.GetComponent<Text>().text = ((int)PlayerPrefs.GetFloat("WLevel" + CurrentLevel.ToString() + "_highscore")).ToString();
        resultscore();








    }

    public void CheckCurrentLevel()
    {

        for (int i = 1; i < LevelAmount; i++)
        {
            if (Application.loadedLevelName == ("WLevel" + i))
            {
                CurrentLevel = i;
                    Debug.Log(CurrentLevel);
            }
        }
    }




    public void resultscore()
    {

        // Ascending checks leave stars at the highest star reached, assuming star1 <= star2 <= star3.
        if (Score >= star1)
        {

            firststar.SetActive(true);
            stars = 1;
        }

        if (Score >= star2)
        {
            secoundstar.SetActive(true);
            stars = 2;
        }

        if (Score >= star3)
        {
            therdstar.SetActive(true);
            stars = 3;
        }


        SaveMyGame();

    }


    private void SaveMyGame()
    {
        int nextLevel = CurrentLevel + 1;

        // On level 20 no level is unlocked, but its star count is written.
        if (nextLevel < LevelAmount)
        {
            PlayerPrefs.SetInt("WLevel" + nextLevel.ToString(), 1);
        }


            // Only a better star count is written, so replaying for fewer stars keeps the old
            // count.
            if (PlayerPrefs.GetInt("WLevel" + CurrentLevel.ToString() + "_Star") < stars)
            {
                PlayerPrefs.SetInt("WLevel" + CurrentLevel.ToString() + "_Star", stars);
            }

    }


    public void BackToMainMenu()
    {
        SceneManager.LoadScene("Start");
        Time.timeScale = 1f;
    }

    public void ResetLevel()
    {
        Application.LoadLevel("WLevel" + CurrentLevel.ToString());
        Time.timeScale = 1f;







        // Retries count up in NumOfTime as 1, 2, 3; the third retry reaches 3 and is cleared here,
        // so the count starts again from 0.
        PlayerPrefs.SetInt("NumOfTime", PlayerPrefs.GetInt("NumOfTime") + 1);
        Debug.Log("over" +PlayerPrefs.GetInt("NumOfTime"));
        if (PlayerPrefs.GetInt("NumOfTime") % 3 == 0)
        {
            Debug.Log("ShowAD");
            PlayerPrefs.DeleteKey("NumOfTime");
        }
    }
    public void NextLevel()
    {
        int nextLevel = CurrentLevel + 1;
        // From level 20, nextLevel is 21 and nothing loads.
        if (nextLevel < LevelAmount)
        {
            SceneManager.LoadScene("WLevel" + nextLevel);
        }

    }

    public void Puase()
    {
        Time.timeScale = 0f;
    }
    public void Cuntinoe()
    {
        Time.timeScale = 1f;
    }

}
