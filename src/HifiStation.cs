using UnityEngine;

/// <summary>
/// Lives 1 s and turns around every user inside its trigger during that time.
/// </summary>
public class HifiStation : MonoBehaviour {

	// Use this for initialization
	void Start () {
		Invoke ("destroyMySelf", 1f);
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	void OnTriggerStay(Collider col){
		if (col.tag == "User") {
			col.gameObject.GetComponent<WifiUser> ().GoBack ();
		}
	}
	public void startToDestroy(){
	}
	public void destroyMySelf(){
		// Destroys the parent, so the prefab must be nested under a root object, or the lookup
		// finds no parent.
		Destroy (gameObject.transform.parent.gameObject);
	}
}
