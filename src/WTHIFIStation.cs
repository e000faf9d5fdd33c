using UnityEngine;

/// <summary>
/// Lives 1 s and turns back every WTWIFIUser inside its trigger.
/// </summary>
public class WTHIFIStation : MonoBehaviour {

	// Use this for initialization
	void Start () {
		Invoke ("destroyMySelf", 1f);
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	void OnTriggerStay(Collider col){
		if (col.tag == "User") {
			col.gameObject.GetComponent<WTWIFIUser> ().GoBack ();
		}
	}
	public void startToDestroy(){
	}
	public void destroyMySelf(){
		// The prefab must have a parent, because the parent is what gets destroyed.
		Destroy (gameObject.transform.parent.gameObject);
	}
}
