/*
 * Flags a spawn point busy while a user stays in its trigger; any user leaving clears it until the
 * next stay.
 */
using UnityEngine;

public class SpawnPointDetector : MonoBehaviour {

	private bool hasPeople;

	// Use this for initialization
	void Start () {
		hasPeople = false;
	}
	
	void OnTriggerStay(Collider col){
		if (col.gameObject.tag == "User") {
			hasPeople = true;
		}
	}
	void OnTriggerExit(Collider col){
		if (col.gameObject.tag == "User") {
			hasPeople = false;
		}
	}
	public bool hasPeopleAround(){
		return hasPeople;
	}
}
