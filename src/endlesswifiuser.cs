/*
 * Drives one wandering user in the endless game and pays ClikeToSpawnEG while it is held still.
 * FixedUpdate moves it forward by forward/speed with a rare random turn, or, when canGo is cleared
 * by Stop or reciveSatellite, builds up standing time and pays about once per second. GoNow and
 * backToNormal restore walking, and the finished flag set by the spawner freezes it.
 */
using UnityEngine;

public class endlesswifiuser : MonoBehaviour {

   private Animator anim;
   public int speed;
   bool isidle;
   bool turnBacking;
   bool gameFinished;
   public AudioSource Happy;
   float stayTime;

   int direction;

   public GameObject coinPrefab;   // a prefab of coins shown above the head of the user during happy mode
   GameObject coin;
   bool addingMoney;

   // Use this for initialization
   void Start()
   {
      Happy.GetComponent<AudioSource>();
      direction = Random.Range(0, 8);
      gameObject.transform.Rotate(new Vector3(0, direction * 45, 0));
      // Speeds 4–8 give steps of 0.25 down to 0.125 units per physics step.
      speed = Random.Range(4, 9);
      anim = GetComponent<Animator>();
      PlayAnim("Walk");
   }

   void Update()
   {
      // The coin is created once and kept as a child. Clearing addingMoney does not remove it.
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
            // A 3-in-1000 chance per physics step of picking a new direction or going idle.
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
            // Time.deltaTime inside FixedUpdate is the fixed step, so this adds up standing time
            // in seconds.
            stayTime += Time.deltaTime;
            if (stayTime>1)
            {
               stayTime = 0;
               Camera.main.GetComponent<ClikeToSpawnEG>().addMoney();
               addingMoney = true;
               // add some money
            }
            // Clears any physics velocity while the user stands, so collisions cannot push it away
            // from the device.
            StopIt();
         }
      }
      else
      {
         gameFinished = true;
      }

   }


    void OnTriggerEnter(Collider col)
   {
      // Any trigger not tagged Device changes direction, so the device's own trigger leaves the
      // user standing.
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
      // 8 means idle, with a 1-in-9 chance. Values 0–7 turn by that many 45-degree steps.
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
      if (anim!=null)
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
      // Payment and the Happy animation last 2 seconds, after which the user walks again.
      Invoke("backToNormal",2);
   }

   public void backToNormal()
   {
      canGo = true;
      ChangeUserActive();
   }

   public void GoBack()
   {
      // Ignores calls during the 1-second window, so a user turns around only once per encounter.
      if (turnBacking)
      {

      }
      else
      {
         turnBacking = true;
         gameObject.transform.Rotate(new Vector3(0, 180, 0));
         Invoke("resetTurnBacking",1);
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
