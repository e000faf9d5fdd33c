/*
 * Moves a wandering user in 45-degree turns and pays WTClickToSpawn while it is held still. Each
 * physics step, FixedUpdate either moves the user forward with a small chance of a random turn,
 * or, after Stop or reciveSatellite clears canGo, counts time and pays money about once a second.
 * Triggers and GoBack steer it away from other objects. setGameFinished freezes it, and SetToDie
 * ends its movement for good.
 */
using UnityEngine;

public class WTWIFIUser : MonoBehaviour
{
   private Animator anim;
   /// <summary>
   /// Divisor of the forward step. Start sets it to 10–19, so a speed of 10 moves the user 0.1
   /// units per physics step.
   /// </summary>
   public int speed;
   bool isidle;
   bool turnBacking;
   bool gameFinished;
   public AudioSource Happy;
   float stayTime;

   int direction;

      /// <summary>
      /// Instantiated and parented under the user, at its CoinPlaceholder child, once a payment has
      /// happened.
      /// </summary>
      public GameObject coinPrefab;   // a prefab of coins shown above the head of the user during happy mode
      GameObject coin;
      bool addingMoney;

   // Use this for initialization
   void Start()
   {
                Happy.GetComponent<AudioSource>();
                // Picks one of 8 compass headings, 0 to 315 degrees in 45-degree steps.
                direction = Random.Range(0, 8);
                gameObject.transform.Rotate(new Vector3(0, direction * 45, 0));
                speed = Random.Range(10, 20);
      anim = GetComponent<Animator>();
      PlayAnim("Walk");
   }

   void Update()
   {
           // A coin is created only when none exists, so repeated payments reuse one coin object.
           if (addingMoney && !coin)
           {
                   coin = Instantiate(coinPrefab);
                   coin.transform.SetParent(transform);
                   coin.transform.position = transform.Find("CoinPlaceholder").position;
           }
   }

   bool alive = true;
   bool canGo = true;
   void FixedUpdate()
   {
      if (gameFinished)
      {
         return;
      }
      if (alive)
      {
         if (canGo)
         {
                       // With r in 0–999, a random turn happens with a 3-in-1000 chance on each
                       // physics step.
                       int r = Random.Range(0, 1000);
                       if (r < 3)
                       {
                               ChangeUserActive();
                       }
            MoveUp();
                       addingMoney = false;
         }
         else
         {
                       stayTime += Time.deltaTime;
                       // Payment fires each time more than one second of standing has piled up,
                       // and the counter then resets to zero.
                       if (stayTime>1)
                       {
                               stayTime = 0;
                               Camera.main.GetComponent<WTClickToSpawn>().addMoney();
                               addingMoney = true;
                               // add some money
                       }
            StopIt();
         }
      }
      else
      {
         // Once SetToDie clears alive, the user stays frozen, because gameFinished is set here and
         // only setGameNotFinished clears it.
         gameFinished = true;
      }

   }


   void OnTriggerEnter(Collider col)
   {
      // Any trigger not tagged Device picks a new direction. A User also turns the walker fully
      // around.
      if (!col.tag.Equals("Device"))
      {
         ChangeUserActive();
      }
      if (col.tag.Equals("User"))
      {
         GoBack();
      }
   }

   void MoveUp()
   {
      if (!isidle)
      {
         gameObject.transform.position += gameObject.transform.forward / speed;
      }

   }


   void StopIt()
   {
      Rigidbody body = GetComponent<Rigidbody>();
      body.velocity = Vector3.zero;
   }
   public void SetToDie()
   {
      alive = false;
      PlayAnim("Dead");
      GetComponent<Rigidbody>().freezeRotation = false;
   }


   public void ChangeUserActive()
   {
      // r runs from 0 to 8, so there is a 1-in-9 chance of going idle. Otherwise it turns by r
      // times 45 degrees, and r = 0 keeps the heading.
      int r = Random.Range(0, 9);
      if (r == 8)
      {
         isidle = true;
         PlayAnim("Idle");
      }
      else
      {
         isidle = false;
         gameObject.transform.Rotate(new Vector3(0, r * 45, 0));
         PlayAnim("Walk");
      }
   }

   void PlayAnim(string name)
   {
      if (anim)
      {
         anim.Play(name);
      }
   }

   public void Stop()
   {
      canGo = false;
      if (anim != null)
      {
         PlayAnim("Happy");
      }
   }

   public void GoNow()
   {

      canGo = true;
      int r = Random.Range(0, 8);
      isidle = false;
      gameObject.transform.Rotate(new Vector3(0, r * 45, 0));
      PlayAnim("Walk");
   }

   public void reciveSatellite()
   {
      canGo = false;
      PlayAnim("Happy");
      Invoke("backToNormal", 2);
   }

   public void backToNormal()
   {
      canGo = true;
      ChangeUserActive();
   }

   public void GoBack()
   {
      // turnBacking blocks a second 180-degree flip for 1 second, so overlapping triggers cannot
      // cancel each other's turn.
      if (turnBacking)
      {

      }
      else
      {
         turnBacking = true;
         gameObject.transform.Rotate(new Vector3(0, 180, 0));
         Invoke("resetTurnBacking", 1);
      }
   }
   public void resetTurnBacking()
   {
      turnBacking = false;
   }

   public void setGameFinished()
   {
      gameFinished = true;
   }

   public void setGameNotFinished()
   {
      gameFinished = false;
   }

}
