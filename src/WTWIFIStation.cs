/*
 * Holds every user inside its trigger still. From 5 s after spawning it sends them on with GoNow,
 * and 0.2 s later it destroys its parent, the placed station object.
 */
using UnityEngine;

public class WTWIFIStation : MonoBehaviour {
	// Use this for initialization
	void Start () {
		Invoke ("startToDestroy", 5.0f);
		Invoke ("destroyMySelf", 5.2f);

	}

	private bool startDestroy = false;

	void Update () {
		
	}
	void OnTriggerStay(Collider col){
		if (col.gameObject.tag == "User") {
			if (startDestroy) {
				col.gameObject.GetComponent<WTWIFIUser> ().GoNow ();
			} else {
				col.gameObject.GetComponent<WTWIFIUser> ().Stop();
			}
		}
	}
	public void startToDestroy(){
		startDestroy = true;
	}
	public void destroyMySelf(){
		Destroy (gameObject.transform.parent.gameObject);
	}
}
