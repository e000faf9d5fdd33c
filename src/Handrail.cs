using UnityEngine;

/// <summary>
/// Removed the first time a user enters its trigger.
/// </summary>
public class Handrail : MonoBehaviour {

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	private void OnTriggerEnter(Collider col){
		if (col.tag == "User") {
			Destroy (gameObject);
		}
	}
}
