/*
 * Runs a placement game where score rises with time and with purchases, and money is spent to
 * place devices. The onClick methods set btnState, and Update then acts on it every frame: Wi-Fi
 * and Hi-Fi wait for a left mouse press and raycast a spot, while Satellite applies at once to
 * every User child of userList. PowerSlide mirrors score, and when it hits its maximum the users
 * and UserHandle are told the game is finished. missionFail ends a round, and WaitForGame and
 * backgame resume the users.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;


public class ClikeToSpawnEG : MonoBehaviour
{
   public Slider PowerSlide;

   public GameObject wifiStationPrefab;
   public GameObject hifi;
   public GameObject Device;
   public GameObject myLight;
   public GameObject wifiText;
   public GameObject hifiText;
   public GameObject userList;
   public GameObject csEffect;
   public AudioSource Music;

   public GameObject wifiBtn;
   public GameObject hifiBtn;
   public GameObject satelliteBtn;
   public GameObject MoneyText;
   public GameObject scoreText;
   public GameObject Win;
   public GameObject gameOver;
   public GameObject GamePanel;
   public Results results;

   /// <summary>
   /// Maximum length of the placement raycast, in world units.
   /// </summary>
   public float distance = 100f;

   /// <summary>
   /// While set, Update stops adding score, refreshing buttons and handling placements.
   /// </summary>
   bool gameFinished;
   /// <summary>
   /// True between choosing a device and placing it, so checkEnoughMoney leaves the disabled
   /// buttons alone.
   /// </summary>
   bool putingTheDevice;
   public int money;
   float score;

   /// <summary>
   /// Values for btnState, which records the device waiting to be placed.
   /// </summary>
   const int NONE_BTN = 0;
   const int WIFI_BTN = 1;
   const int HIFI_BTN = 2;
   const int SAT_BTN = 3;
   int btnState;

   // Use this for initialization
   void Start()
   {
      // A stored Music value of 1 or more means the music is muted.
      if (PlayerPrefs.GetInt("Music") >= 1)
      {
         Music.mute = true;
      }
      else
      {
         Music.mute = false;
      }
      PlayerPrefs.SetInt("ShowAd", 0);
      StartCoroutine(WaitForGamestart());
   }

   // Update is called once per frame
   void Update()
   {
      // The slider is set from score before the finished check, so it keeps tracking score after a
      // round ends.
      PowerSlide.value = score;
      if (PowerSlide.value == PowerSlide.maxValue)
      {
         stopAllGameObject();
      }
      // The score text is refreshed before the early return, so the final score stays shown.
      scoreText.GetComponent<Text>().text = ((int)score).ToString();
      if (gameFinished) { return; }
      score += Time.deltaTime;

      checkEnoughMoney();

      if (btnState == WIFI_BTN)
      {
         addWifi();
      }
      if (btnState == HIFI_BTN)
      {
         addHifi();
      }
      if (btnState == SAT_BTN)
      {
         addSatellite();
      }
   }

   void checkEnoughMoney()
   {
      MoneyText.GetComponent<Text>().text = money.ToString();
      if (putingTheDevice) { return; }
      // Each threshold equals the price charged on placement: Wi-Fi 100, Hi-Fi 50, satellite 250.
      // With money at 120, the Wi-Fi and Hi-Fi buttons are enabled and the satellite button is
      // not.
      if (money >= 100)
      {
         wifiBtn.GetComponent<Button>().interactable = true;
      }
      else
      {
         wifiBtn.GetComponent<Button>().interactable = false;
      }

      if (money >= 50)
      {
         hifiBtn.GetComponent<Button>().interactable = true;
      }
      else
      {
         hifiBtn.GetComponent<Button>().interactable = false;
      }

      if (money >= 250)
      {
         satelliteBtn.GetComponent<Button>().interactable = true;
      }
      else
      {
         satelliteBtn.GetComponent<Button>().interactable = false;
      }
   }

   public void missionFail()
   {
      gameOver.SetActive(true);
      GamePanel.SetActive(false);
      // GetInt returns 0 for a missing key and 0 % 3 is 0, so the key is also deleted when it is
      // absent or zero.
      if (PlayerPrefs.GetInt("NumOfTime") % 3 == 0)
      {
         PlayerPrefs.DeleteKey("NumOfTime");
      }
      results.countscore(score);
      stopAllGameObject();
      gameFinished = true;
   }

   void stopAllGameObject()
   {
      foreach (Transform child in userList.transform)
      {
         if (child.tag.Equals("User"))
         {
            child.GetComponent<endlesswifiuser>().setGameFinished();
         }
      }
      userList.GetComponent<UserHandle>().setFinished();
   }

   public void addWifi()
   {
      // GetMouseButton reports a held button, so placement happens on the first frame the button
      // is down after a device is chosen.
      if (Input.GetMouseButton(0))
      {
         Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
         RaycastHit hit;


         if (Physics.Raycast(ray, out hit, distance))
         {
            if (!hit.collider.tag.Equals("Button"))
            {
               Vector3 pos = hit.point;
               // Wi-Fi stations are placed at ground height under the hit point.
               pos.y = 0;
               GameObject spawnedWifiStation = Instantiate(wifiStationPrefab, pos, hit.transform.rotation);
               spawnedWifiStation.transform.SetParent(Device.transform);
               money -= 100;
               score += 10;
            }
         }

         // Placement mode ends whether or not the ray hit, so a click on nothing or on a Button
         // cancels without charging.
         wifiText.SetActive(false);
         setAllBtnState(false);
         myLight.GetComponent<Light>().intensity = 1;
         btnState = NONE_BTN;


      }
   }

   public void addHifi()
   {
      if (Input.GetMouseButton(0))
      {
         Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
         RaycastHit hit;


         if (Physics.Raycast(ray, out hit, distance))
         {
            if (!hit.collider.tag.Equals("Button"))
            {
               Vector3 pos = hit.point;
               // Hi-Fi devices are placed at a fixed height of 15 instead of on the ground.
               pos.y = 15;
               GameObject spawnedWifiStation = Instantiate(hifi, pos, hit.transform.rotation);
               spawnedWifiStation.transform.SetParent(Device.transform);
               money -= 50;
               score += 15;
            }
         }

         hifiText.SetActive(false);
         setAllBtnState(false);
         myLight.GetComponent<Light>().intensity = 1;
         btnState = NONE_BTN;
      }
   }

   /// <summary>
   /// Runs on the first Update after onClickSatellite without waiting for a click, charging 250 and
   /// adding 30 score in that one call.
   /// </summary>
   public void addSatellite()
   {
      btnState = NONE_BTN;
      money -= 250;
      score += 30;

      foreach (Transform child in userList.transform)
      {
         if (child.tag.Equals("User"))
         {
            child.GetComponent<endlesswifiuser>().reciveSatellite();
         }
      }
      btnState = NONE_BTN;
   }

   public void onClickWifi()
   {
      wifiText.SetActive(true);
      setAllBtnState(true);
      myLight.GetComponent<Light>().intensity = 0;
      btnState = WIFI_BTN;
   }

   public void onClickHifi()
   {
      hifiText.SetActive(true);
      setAllBtnState(true);
      myLight.GetComponent<Light>().intensity = 0;
      btnState = HIFI_BTN;
   }

   public void onClickSatellite()
   {
      csEffect.SetActive(true);
      btnState = SAT_BTN;
   }

   public void addMoney()
   {
      money += 7;
      score += 5;
   }

   /// <summary>
   /// Passing true disables all three buttons for the placement step. Passing false only clears the
   /// flag, and the next checkEnoughMoney resets each button against its price.
   /// </summary>
   public void setAllBtnState(bool isactive)
   {
      putingTheDevice = isactive;
      wifiBtn.GetComponent<Button>().interactable = !isactive;
      hifiBtn.GetComponent<Button>().interactable = !isactive;
      satelliteBtn.GetComponent<Button>().interactable = !isactive;
   }

   public void playmore()
   {
      gameOver.SetActive(false);
      PlayerPrefs.SetInt("ShowAd", 2);
      StartCoroutine(WaitForGame());
   }

   public void addAdsMoney()
   {
      money += 200;
   }

   /// <summary>
   /// Resumes the round 4 seconds after playmore by clearing the finished state on UserHandle and
   /// on every User child.
   /// </summary>
   IEnumerator WaitForGame()
   {
      yield return new WaitForSeconds(4f);
      gameFinished = false;
      userList.GetComponent<UserHandle>().setNotFinished();
      foreach (Transform child in userList.transform)
      {
         if (child.tag.Equals("User"))
         {
            child.GetComponent<endlesswifiuser>().setGameNotFinished();
         }
      }

   }

   /// <summary>
   /// Shows userList 8 seconds after start, then the game panel 3 seconds after that.
   /// </summary>
   IEnumerator WaitForGamestart()
   {

      yield return new WaitForSeconds(8f);
      userList.SetActive(true);
      yield return new WaitForSeconds(3f);
      GamePanel.SetActive(true);
   }

   /// <summary>
   /// Clears the finished state the same way WaitForGame does, but without the delay. CamOffOn
   /// calls it when player mode ends.
   /// </summary>
   public void backgame()
   {
      gameFinished = false;
      userList.GetComponent<UserHandle>().setNotFinished();
      foreach (Transform child in userList.transform)
      {
         if (child.tag.Equals("User"))
         {

            child.GetComponent<endlesswifiuser>().setGameNotFinished();
         }

      }
   }

}
