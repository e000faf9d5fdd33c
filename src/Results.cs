using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;



/// <summary>
/// Result panel for "Level" scenes. It shows the score, keeps the best score, awards up to three
/// stars and unlocks the next level.
/// </summary>
public class Results : MonoBehaviour
{

	private Text levelCleardText;
	public Text scoreText, highscoreText;

    public GameObject firststar, secoundstar, therdstar;
	int CurrentLevel;
    private float Score;
    public float star1, star2, star3;
    /// <summary>
    /// 21 bounds levels 1 to 20. The scene scan, unlocks and NextLevel all stop below it.
    /// </summary>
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

        // The shown score is truncated, e.g. 149.9 shows 149, while the best score compares and
        // stores the raw float.
        this.Score = (int)score;
        scoreText.GetComponent<Text>().text = ((int)score).ToString();

        // A missing key reads 0, so the first positive score becomes the best.
        if (PlayerPrefs.GetFloat("Level" + CurrentLevel.ToString() + "_highscore") < score)
        {
            PlayerPrefs.SetFloat("Level" + CurrentLevel.ToString() + "_highscore", score);
        }

        highscoreText.GetComponent<Text>().text = ((int)PlayerPrefs.GetFloat("Level" + CurrentLevel.ToString() + "_highscore")).ToString();
        resultscore();








    }









    public void CheckCurrentLevel()
    {

		for (int i = 1; i < LevelAmount; i++)
		{
			// A scene name that is not exactly "Level" plus 1 to 20 leaves CurrentLevel at 0.
			if (Application.loadedLevelName == ("Level" + i))
			{
				CurrentLevel = i;
			}
		}



	}




    public void resultscore()
    {

        // Checked in ascending order, so stars ends at the highest star reached when star1 <= star2
        // <= star3. If none is reached, stars keeps its earlier value.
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

        // On level 20, nextLevel is 21, so no level is unlocked; the star count is still written.
        if (nextLevel < LevelAmount)
        {
            PlayerPrefs.SetInt("Level" + nextLevel.ToString(), 1);
        }
           
			
			// Stored stars only ever go up.
			if (PlayerPrefs.GetInt("Level" + CurrentLevel.ToString() + "_Star") < stars)
			{
				PlayerPrefs.SetInt("Level" + CurrentLevel.ToString() + "_Star", stars);
			}

	}


	public void BackToMainMenu()
	{
		SceneManager.LoadScene("Start");
		// timeScale is global and stays across scene loads, so a paused 0 must be reset here.
		Time.timeScale = 1f;
	}

	public void ResetLevel()
	{
		Application.LoadLevel("Level" + CurrentLevel.ToString());
		Time.timeScale = 1f;








        // The load takes effect after this method returns, so the restart counter still updates.
        // Every third restart clears it.
        PlayerPrefs.SetInt("NumOfTime",PlayerPrefs.GetInt("NumOfTime") +1);
        if (PlayerPrefs.GetInt("NumOfTime") % 3 == 0)
        {
            Debug.Log("ShowAD");
            PlayerPrefs.DeleteKey("NumOfTime");
        }
    }

    public void ResetendLevel()
    {
        // Loads build index 24 directly, whatever CurrentLevel is.
        Application.LoadLevel(24);
        Time.timeScale = 1f;
    }


    public void NextLevel()
    {
        int nextLevel = CurrentLevel + 1;
        if (nextLevel < LevelAmount)
        {
            SceneManager.LoadScene("Level" + nextLevel);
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
