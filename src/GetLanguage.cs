/*
 * Localizes the main-menu labels. Every frame, Update reads the Language code from PlayerPrefs,
 * which multilanguage sets, and writes the matching strings into the assigned Text fields. Because
 * it runs each frame, a new choice shows on the next frame without reloading the scene. Codes 0
 * and 1 fill all eleven labels, codes 2, 4 and 5 fill only some of them, and code 3 blanks five of
 * them.
 */
using UnityEngine.UI;
using UnityEngine;
using UnityEngine.SceneManagement;

public class GetLanguage : MonoBehaviour
{
    public Text leaderboard,levelmod,Endlessmod,SelectLevel,SelectLevel2,SelectLanguage,quit,HTP,ATG,HTPT,ATGT;
    // Use this for initialization
    void Start()
    {
        leaderboard.GetComponent<Text>();
        levelmod.GetComponent<Text>();
        Endlessmod.GetComponent<Text>();
        SelectLevel.GetComponent<Text>();
        SelectLevel2.GetComponent<Text>();
        SelectLanguage.GetComponent<Text>();
        quit.GetComponent<Text>();
        HTP.GetComponent<Text>();
        HTPT.GetComponent<Text>();
        ATG.GetComponent<Text>();
        ATGT.GetComponent<Text>();
       
    }
    void Update()
    {


        // Each branch is a separate if that reads PlayerPrefs again. An unset key reads 0 and so
        // gives English, and a code above 5 matches nothing and leaves every label as it was.
        if (PlayerPrefs.GetInt("Language") == 0)
        {
            leaderboard.text = "Leaderboard";
            levelmod.text = "Level";
            Endlessmod.text = "Endlesss";
            SelectLevel.text = "Select Level";
            SelectLevel2.text= "Select Level";
            SelectLanguage.text= "Select Language";
            quit.text = "Would you exit Game";
            HTP.text = "How to Play";
            // The \n\n pairs put a blank line between the numbered items of the help text.
            HTPT.text = "you have 3 power\n\n1) Wi-Fi: the main force in the game\n\n2) Podcast: Knowing how you use will help you protect your customers from falling\n\n3) Satellite: if you Lost control this will help you to recover some time by distracting the player\n\nAll you need is to put the power you want on the ground";
            ATG.text = "About The Game";
            ATGT.text = "You are trying to serve your customers with the best possible WIFI and in return they pay you to develop your business.\n\nRemember the company's slogan \"Internet for All\". ";
        
        }
        //-----------------------------for arapic-------------------
        if (PlayerPrefs.GetInt("Language") == 1)//------arapic------------------
    {
            // Code 1 is what multilanguage.Arabic stores; like code 0, it sets all eleven labels.
            leaderboard.text = "ﻦﻳﺭﺪﺼﺘﻤﻟﺍ ﺔﺣﻮﻟ";
            levelmod.text = "ﻞﺣﺍﺮﻣ";
            Endlessmod.text = "ﻲﺋﺎﻬﻧ ﻻ";
            SelectLevel.text = "ﺔﻠﺣﺮﻤﻟﺍ ﺮﺘﺧﺃ";
            SelectLevel2.text = "ﺔﻠﺣﺮﻤﻟﺍ ﺮﺘﺧﺃ";
            SelectLanguage.text = "ﺔﻐﻟﺍ ﺮﺘﺧﺃ";
            quit.text = "ﺔﺒﻌﻠﻟﺍ ﻦﻣ ﺝﻭﺮﺨﻟﺍ ﺪﻳﺮﺗ ﻞﻫ";
            HTP.text = "ﺔﺒﻌﻠﻟﺍ ﺐﻌﻠﺗ ﻒﻴﻛ";
            HTPT.text = " ﺓﻮﻗ ﺔﺛﻼﺛ ﻚﻠﻤﺗ\n\nﺔﺒﻌﻠﻟﺍ ﻲﻓ ﺔﻴﺴﻴﺋﺮﻟﺍ ﺓﻮﻘﻟﺍ : ﻱﺎﻓ ﻱﺍﻮﻟﺍ )١\nﻁﻮﻘﺴﻟﺍ ﻦﻣ ﺀﻼﻤﻌﻟﺍ ﺔﻳﺎﻤﺣ ﻰﻠﻋ ﻙﺪﻋﺎﺴﻴﺳ ﻪﻣﺍﺪﺨﺘﺳﺍ ﺔﻘﻳﺮﻃ ﻑﺮﻌﺗ ﺖﻨﻛ ﺫﺍ : ﺖﺳﺎﻛﺩﻮﺒﻟﺍ )٢\nﺐﻋﻼﻟﺍ ﺀﺎﻬﻟﺄﺑ ﺖﻗﻮﻟﺍ ﺾﻌﺑ ﻉﺎﺟﺮﺘﺳﺍ ﻰﻠﻋ ﻙﺪﻋﺎﺴﻴﺳ ﺓﺮﻄﻴﺴﻟﺍ ﺕﺪﻘﻓ ﺫﺍ : ﺖﻳﻻﺎﺘﺴﻟﺍ )٣\n\n ﺽﺭﻷﺍ ﻰﻠﻋ ﺪﻳﺮﺗ ﻲﺘﻟﺍ ﺔﻗﺎﻄﻟﺍ ﻊﺿﻭ ﻮﻫ ﻚﻴﻠﻋ ﺎﻣ ﻞﻛ";
            ATG.text = "ﺔﺒﻌﻠﻟﺍ ﻦﻋ";
            ATGT.text = ". ﻊﻳﺮﺴﻟﺍ ﻱﺎﻓ ﻱﺍﻮﻟﺎﺑ ﻚﺋﻼﻤﻋ ﻊﻴﻤﺟ ﺔﻣﺪﺧ ﻝﻭﺎﺤﺗ ﺖﻧﺃ\n\n.ﻚﻠﻤﻋ ﺭﻮﻄﺗ ﻰﺘﺣ ﻚﻟ ﻊﻓﺪﻟﺎﺑ ﻮﻣﻮﻘﻴﺳ ﻞﺑﺎﻘﻤﻟﺍ ﻲﻓﻭ\n\n\n.\"ﻊﻴﻤﺠﻠﻟ ﺖﻧﺮﺘﻧﻹﺍ\" ﺔﻛﺮﺸﻟﺍ ﺭﺎﻌﺷ ﺮﻛﺬﺗ";
        
        }
        //------------------------------for france-------------------
        if (PlayerPrefs.GetInt("Language") == 2)
        {
            // Only five labels change here, so SelectLevel2, quit and the how-to-play and about
            // texts keep whatever was last written, such as the scene's text or an earlier
            // language.
            leaderboard.text = "Tableau de classement";
            levelmod.text = "Niveau";
            Endlessmod.text = "Interminable";
            SelectLevel.text = "Choisir le niveau";
            SelectLanguage.text = "Sélectionnez la langue";
        }
        if (PlayerPrefs.GetInt("Language") == 3)
        {
            // Code 3 writes string.Empty to these five labels and leaves the other six untouched.
            leaderboard.text = string.Empty;
            levelmod.text = string.Empty;
            Endlessmod.text = string.Empty;
            SelectLevel.text = string.Empty;
            SelectLanguage.text = string.Empty;
        }
      
        if (PlayerPrefs.GetInt("Language") == 4)
        {
            // Code 4 also sets SelectLevel2, six labels in all.
            leaderboard.text = "排行榜";
            levelmod.text = "水平";
            Endlessmod.text = "无穷";
            SelectLevel.text = "选择级别";
            SelectLevel2.text = "选择级别";
            SelectLanguage.text = "选择语言";
        }
        if (PlayerPrefs.GetInt("Language") == 5)
        {
            // Code 5 sets the same five labels as code 2.
            leaderboard.text = "Tabla de clasificación";
            levelmod.text = "Niveles";
            Endlessmod.text = "Interminable";
            SelectLevel.text = "Selecciona el nivel";
            SelectLanguage.text = "Seleccione el idioma";
        }

    }



}
