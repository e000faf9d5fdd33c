/*
 * Handles the player object during player mode. Touching a Coins object plays a sound, destroys
 * the coin and adds one money to every assigned spawner. Touching a WIFI object destroys it, plays
 * the happy sound and, 6 seconds later, calls CON.compleat to return to the overview.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class playermotor : MonoBehaviour
{

   public CamOffOn CON;
   public AudioSource Happy;
   public AudioSource coin;

   public ClikeToSpawnEG CTSEG;
   public ClickToSpawn clicktospawn;
   public WTClickToSpawn wtclicktospawn;

   private Animator anim;
   // Use this for initialization
   void Start()
   {
      Happy.GetComponent<AudioSource>();
      coin.GetComponent<AudioSource>();
      anim = GetComponent<Animator>();
      PlayAnim("Idle");
   }

   // Update is called once per frame
   void Update()
   {

   }

   void OnTriggerEnter(Collider other)
   {
      if (other.gameObject.tag == "Coins")
      {
         print("Coins");
         coin.Play();
         // The coin is destroyed right away, so one coin pays only once.
         Destroy(other.gameObject);
         // Each assigned spawner gets the point, so several assigned spawners each receive one.
         if (clicktospawn)
         {
            clicktospawn.money++;
         }

         if (wtclicktospawn)
         {
            wtclicktospawn.money++;
         }

         if (CTSEG)
         {
            CTSEG.money++;
         }

      }

      if (other.gameObject.tag == "WIFI")
      {
         // The WIFI object is removed first, so it cannot trigger a second return timer.
         Destroy(other.gameObject);
         print("WIFI");
         Happy.Play();
         StartCoroutine(backtogame());

      }
   }
   void PlayAnim(string name)
   {
      if (anim)
      {
         anim.Play(name);
      }
   }
   public void stop()
   {
      if (anim != null)
      {
         PlayAnim("Happy");
      }
   }

   public void wait()
   {
      if (anim != null)
      {
         PlayAnim("Idle");
      }
   }

   public void go()
   {
      if (anim != null)
      {
         PlayAnim("Walk");
      }
   }

   IEnumerator backtogame()
   {
      // Lets the happy sound play for 6 seconds before CamOffOn switches back to the overview.
      yield return new WaitForSeconds(6f);
      CON.compleat();


   }
}
