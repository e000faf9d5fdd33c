/*
 * Localizes the in-level labels. Each frame, Update reads the Language code from PlayerPrefs and
 * writes English text for code 0 or Arabic text for code 1 into the five Text fields, so a new
 * choice appears on the next frame.
 */
using UnityEngine.UI;
using UnityEngine;
using UnityEngine.SceneManagement;

public class getLanguage2 : MonoBehaviour
{
   public Text WiFiText,HiFiText,LevelCleared,ScoreText2, BestScore2;

    // Use this for initialization
    void Start()
    {
        WiFiText.GetComponent<Text>();//---------button 1 wifi-------------
        HiFiText.GetComponent<Text>();//---------button 2 podcast-------------
        LevelCleared.GetComponent<Text>(); //---------the 3na level Copatation
        ScoreText2.GetComponent<Text>();//-----------the 4th score-------------
        BestScore2.GetComponent<Text>();//-----------the 5th bestscore-------------
       
    }
    

    // Update is called once per frame
    void Update()
    {

        //-----------------------english--------------
        if (PlayerPrefs.GetInt("Language") == 0)
        {
            // An unset Language key reads 0, so English is also the default.
            WiFiText.text = "Click on the floor to place WIFI ↓ ↓ ↓";
            HiFiText.text = "Click on the floor to place HIFI ↓ ↓ ↓";
            LevelCleared.text = "Level completed";
            ScoreText2.text = "Level Score";
            BestScore2.text = "HighScore";
        }


        //---------------------Arapic-------arapic-------
        if (PlayerPrefs.GetInt("Language") == 1)
        {
            // Codes 2 to 5 match no branch here, so these labels keep their last text.
            WiFiText.text = "ﻱﺎﻓ ﻱﺍﻮﻟﺍ ﻊﺿﻮﻟ ﺽﺭﻷﺍ ﻰﻠﻋ ﻂﻐﺿﺃ";
            HiFiText.text = "ﺔﻋﺍﺫﻹﺍ ﻊﺿﻮﻟ ﺽﺭﻷﺍ ﻰﻠﻋ ﻂﻐﺿﺃ";
            LevelCleared.text = " ﺔﻠﺣﺮﻤﻟﺍ ﺖﻠﻤﻛﺃ";
            ScoreText2.text = "ﺔﻠﺣﺮﻤﻟﺍ ﺔﺠﻴﺘﻧ";
            BestScore2.text = "ﺔﺠﻴﺘﻧ ﻞﻀﻓﺃ";
        }
    }
}
