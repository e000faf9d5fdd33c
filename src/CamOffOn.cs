/*
 * Switches the scene between an overview mode and a timed player mode. Start sets up the overview:
 * the player camera and its listener are off, the player, coins and Wifi objects are hidden, and
 * BTN is shown. Each frame Update watches PowerSlide, and when it reaches its maximum,
 * playonplayer swaps to the player camera, shows the player objects and starts playertimeplay.
 * That coroutine waits a random 23 to 30 seconds and then restores the overview. compleat does the
 * same restore at once and calls backgame on whichever spawner components are assigned.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class CamOffOn : MonoBehaviour
{

   // Camera setting
   public Camera MainCam;
   public Camera PlayerCam;

   //Audio setting
   public AudioListener firstCam;
   public AudioListener SecCam;

   //Offer Game setting
   public GameObject Player;
   public GameObject coins;
   public GameObject Wifi1;
   public GameObject Wifi2;
   public GameObject BTN;
   public GameObject joystick;

   //Offer Script
   public ClikeToSpawnEG CTSEG;
   public ClickToSpawn clicktospawn;
   public WTClickToSpawn wtclicktospawn;

   //Slider setting
   public Slider PowerSlide;
   int i;

   
   
   WifiUser user_S;

   /// <summary>
   /// Looks up WifiUser on user_S, which must already hold a reference.
   /// </summary>
   void Awak()
   {
      user_S.GetComponent<WifiUser>().Stop();
   }

   void Start()
   {
      
      // Only firstCam listens in the overview, so the listeners stay in step with the enabled
      // camera.
      SecCam.enabled = false;
      PlayerCam.enabled = false;
      joystick.SetActive(false);
      BTN.SetActive(true);
      Player.SetActive(false);
      coins.SetActive(false);
      Wifi1.SetActive(false);
      Wifi2.SetActive(false);

   }


   // Update is called once per frame
   void Update()
   {
      // This is an exact float comparison, so it fires only on the frame the slider value equals
      // its maximum.
      if (PowerSlide.value == PowerSlide.maxValue)
      {


         // A Unity object tests true only when it is assigned and not destroyed, so the matching
         // station object is removed only for the spawner in use.
         if (wtclicktospawn)
         {
            Destroy(GameObject.Find("WTWifi"));

         }

         if (clicktospawn)
         {
            Destroy(GameObject.Find("Wifi"));
         }
         playonplayer();

      }
   }

   void playonplayer()
   {
      // Doubling the maximum stops this check from firing again on the next frame. For example,
      // value 100 and max 100 give a new max of 200, so player mode triggers again only once the
      // slider climbs to 200.
      PowerSlide.maxValue = PowerSlide.value * 2f;
      joystick.SetActive(true);
      BTN.SetActive(false);
      MainCam.enabled = false;
      firstCam.enabled = false;
      Player.SetActive(true);
      coins.SetActive(true);
      PlayerCam.enabled = true;
      SecCam.enabled = true;
      if (Wifi2 != null)
      {
         Wifi2.SetActive(true);
      }
      if (Wifi1 != null)
      {
         Wifi1.SetActive(true);
      }
      StartCoroutine(playertimeplay());
   }

   IEnumerator playertimeplay()
   {
      // The integer overload excludes its upper bound, so the wait is 23 to 30 whole seconds.
      int wait_time = Random.Range(23,31);

      if (clicktospawn)
      {
         // Lengthens the spawner's gameTime by exactly the time player mode will last.
         clicktospawn.gameTime += wait_time;
      }


      if (wtclicktospawn)
      {
         wtclicktospawn.gameTime += wait_time;
      }

      yield return new WaitForSeconds(wait_time);
      SecCam.enabled = false;
      PlayerCam.enabled = false;
      MainCam.enabled = true;
      firstCam.enabled = true;
      joystick.SetActive(false);
      BTN.SetActive(true);
      Player.SetActive(false);
      coins.SetActive(false);
      if (Wifi1 != null)
      {
         Wifi1.SetActive(false);
      }
      if (Wifi2 != null)
      {
         Wifi2.SetActive(false);
      }
      if (clicktospawn)
      {
         // The backgame target is fetched from Camera.main, so the assigned field only decides
         // whether the call is made.
         Camera.main.GetComponent<ClickToSpawn>().backgame();
      }
      if (wtclicktospawn)
      {
         Camera.main.GetComponent<WTClickToSpawn>().backgame();
      }
      if (CTSEG)
      {
         Camera.main.GetComponent<ClikeToSpawnEG>().backgame();
      }
   }

   void OnTriggerEnter(Collider col)
   {
      if (Player.GetComponent<CapsuleCollider>() && col.gameObject.tag == "Coins")
      {
         print("True");
      }

   }

   /// <summary>
   /// Restores the overview immediately instead of waiting for the timer. playermotor calls it
   /// after the player collects a WIFI object.
   /// </summary>
   public void compleat()
   {

      SecCam.enabled = false;
      PlayerCam.enabled = false;
      MainCam.enabled = true;
      firstCam.enabled = true;
      joystick.SetActive(false);
      BTN.SetActive(true);
      Player.SetActive(false);
      coins.SetActive(false);
      if (Wifi1 != null)
      {
         Wifi1.SetActive(false);
      }
      if (Wifi2 != null)
      {
         Wifi2.SetActive(false);
      }
      if (clicktospawn)
      {
         Camera.main.GetComponent<ClickToSpawn>().backgame();
      }
      if (wtclicktospawn)
      {
         Camera.main.GetComponent<WTClickToSpawn>().backgame();
      }
      if (CTSEG)
      {
         Camera.main.GetComponent<ClikeToSpawnEG>().backgame();
      }
   }

}
