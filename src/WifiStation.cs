/*
 * Users staying in its trigger are stopped until 5 s after spawn. They are then released with
 * GoNow, and at 5.2 s the parent station object is destroyed.
 */
using UnityEngine;

public class WifiStation : MonoBehaviour {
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
				col.gameObject.GetComponent<WifiUser> ().GoNow ();
			} else {
				col.gameObject.GetComponent<WifiUser> ().Stop();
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
