/*
 * When a User-tagged object collides with this object, the user dies, this object's AudioSource
 * plays if it has one, and ClikeToSpawnEG on the main camera fails the mission.
 */
using UnityEngine;

public class endCarBehavior : MonoBehaviour {

   // Use this for initialization
   void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}

   void OnCollisionEnter(Collision col)
   {
      if (col.gameObject.tag.Equals("User"))
      {
         col.gameObject.GetComponent<endlesswifiuser>().SetToDie();

         AudioSource audio= GetComponent<AudioSource>();
         if (audio != null)
         {
            audio.Play();
         }
         Camera.main.GetComponent<ClikeToSpawnEG>().missionFail();
      }
   }
   void OnTriggerEnter(Collider col)
   {
      
   }
}
