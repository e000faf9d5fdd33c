/*
 * Both buttons start hidden. Each OnClik shows them, then hides wifi after 1 s and hifi after 0.45
 * s. The two coroutines let the two timings run independently of each other.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
public class StopAllButton : MonoBehaviour {
	public Button wifi;
	public Button hifi;

	// Use this for initialization
	void Start () {
		wifi.gameObject.SetActive (false);
		hifi.gameObject.SetActive (false);
		
	}
	
	// Update is called once per frame
	void Update () {
		
		
	}
	public void OnClik(){
		wifi.gameObject.SetActive (true);
		StartCoroutine (wifitime());
		hifi.gameObject.SetActive (true);
		StartCoroutine (hifitime());
	}

	
	IEnumerator wifitime(){
		yield return new WaitForSeconds (1f);
		wifi.gameObject.SetActive (false);
	}
	IEnumerator hifitime(){
		yield return new WaitForSeconds (0.45f);
		hifi.gameObject.SetActive (false);
	}
}
