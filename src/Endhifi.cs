using UnityEngine;

public class Endhifi : MonoBehaviour
{

     // Use this for initialization
     void Start()
     {
         // Lives for one second, turning back any user inside its trigger, then removes the whole
         // device.
         Invoke("destroyMySelf", 1);
     }

     // Update is called once per frame
     void Update()
     {

     }

     void OnTriggerStay(Collider col)
     {
         if (col.tag.Equals("User"))
         {
             col.gameObject.GetComponent<endlesswifiuser>().GoBack();
         }
     }

     public void startToDestroy()
     {

     }

     // تابع لتدمير جهاز wifi
     public void destroyMySelf()
     {
         // Destroys the parent, so this component must sit on a child of the placed device.
         Destroy(gameObject.transform.parent.gameObject);
     }
}
