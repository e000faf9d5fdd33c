using UnityEngine;

public class endwifi : MonoBehaviour
{
    private bool startDestroy;
    // Use this for initialization
    void Start()
    {
        // Holds users for 5 seconds, then releases everyone still inside during the last 0.2
        // seconds before the device is destroyed.
        Invoke("startToDestroy", 5);
        Invoke("destroyMySelf", 5.2f);
    }

    // Update is called once per frame
    void Update()
    {

    }

    void OnTriggerStay(Collider col)
    {
        if (col.gameObject.tag.Equals("User"))
        {
            if (startDestroy)
            {
                col.gameObject.GetComponent<endlesswifiuser>().GoNow();
            }
            else
            {
                col.gameObject.GetComponent<endlesswifiuser>().Stop();
            }
        }
    }

    // تابع لشروع تدمير جهاز wifi
    public void startToDestroy()
    {
        startDestroy = true;
    }

    // تابع لتدمير جهاز wifi
    public void destroyMySelf()
    {
        Destroy(gameObject.transform.parent.gameObject);
    }
}
