using UnityEngine;

/// <summary>
/// Ends the round when this car physically collides with an object tagged "User".
/// </summary>
public class CarBehavior : MonoBehaviour {

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}

	void OnCollisionEnter(Collision col){
		if (col.gameObject.tag == "User") {
			// The user is put into its dead state before the round is failed, so the fail screen
			// opens on the dead animation.
			col.gameObject.GetComponent<WifiUser> ().SetToDie ();
			AudioSource audioSource = GetComponent<AudioSource> ();
			if (audioSource != null) {
				audioSource.Play ();
			}
			// Needs a ClickToSpawn on the main camera; scenes run by WTClickToSpawn do not get
			// this call.
			Camera.main.GetComponent<ClickToSpawn> ().missionFail ();
		}
	}

	void OnTriggerEnter(Collider col){
	}
}
