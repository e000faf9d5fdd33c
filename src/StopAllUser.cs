using UnityEngine;

/// <summary>
/// Only logs the click; Unity needs a collider on this object for OnMouseDown to fire.
/// </summary>
public class StopAllUser : MonoBehaviour {

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	void OnMouseDown(){
		Debug.Log ("Clicked Stopall user");
	}

}
