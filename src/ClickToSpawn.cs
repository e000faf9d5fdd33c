/*
 * Runs one timed round from the main camera: every frame it counts the clock down, grows the
 * score, refreshes the money, clock and score text, and shows the Win panel once the clock reaches
 * zero. A toolbar click only records a pending action in btnState. The next Update carries it out,
 * either placing a station where the mouse ray lands or calling reciveSatellite on each User
 * child. Ending the round, by time or through missionFail, freezes the users and the spawner;
 * addTime, playmore and backgame unfreeze them.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Advertisements;
public class ClickToSpawn : MonoBehaviour {

	// Use this for initialization
	void Start () {
		// A Music value of 1 or more means the player muted music; a missing key reads as 0, so
		// music plays.
		if (PlayerPrefs.GetInt ("Music") >= 1) {
			Music.mute = true;
		} else {
			Music.mute = false;
		}
		PlayerPrefs.SetInt ("ShowAd", 0);
	
	}
	
	// Update is called once per frame
	void Update () {
		PowerSlide.value = score;
		// The slider clamps its value to maxValue, so once score passes it this stays true and the
		// users and spawner are told to stop on every frame.
		if (PowerSlide.value == PowerSlide.maxValue) {
			stopAllGameObject ();
		}
		// The cast truncates: a score of 12.9 shows as 12.
		scoreText.GetComponent<Text> ().text = ((int)score).ToString();
		if (gameFinished) {
			return;
		}

		gameTime -= Time.deltaTime;
		score += Time.deltaTime;
		if (gameTime < 0) {
			gameTime = 0;
		}
		checkMissionComplete ();
		checkEnoughMoney ();
		if (btnState == WIFI_BTN) {
			addWifi ();
		}
		if (btnState == HIFI_BTN) {
			addHifi ();
		}
		if (btnState == SAT_BTN) {
			addSatellite ();
		}
	}

	/// <summary>
	/// Each button opens at its cost: with money at 120, Wi-Fi (100) and hi-fi (50) are enabled and
	/// satellite (250) is not.
	/// </summary>
	private void checkEnoughMoney(){
		MoneyText.GetComponent<Text> ().text = money.ToString();
		// While placing, setAllBtnState has locked every button; returning here keeps them locked
		// until the placement ends.
		if (putingTheDevice) {
			return;
		}
		if (money >= 100) {
			wifiBtn.GetComponent<Button> ().interactable = true;
		} else {
			wifiBtn.GetComponent<Button> ().interactable = false;
		}
		if (money >= 50) {
			hifiBtn.GetComponent<Button> ().interactable = true;
		} else {
			hifiBtn.GetComponent<Button> ().interactable = false;
		}
		if (money >= 250) {
			satelliteBtn.GetComponent<Button> ().interactable = true;
		} else {
			satelliteBtn.GetComponent<Button> ().interactable = false;
		}
	}

	public void checkMissionComplete(){
		secondText.GetComponent<Text> ().text = gameTime.ToString("0.00");
		if (gameTime <= 0) {
			gameTime = 0;
			result.countscore (score);
			GamePanel.SetActive (false);
			Win.SetActive (true);
			gameFinished = true;
			stopAllGameObject ();
		}
	}

	public void missionFail(){
		gameOver.SetActive (true);
		GamePanel.SetActive (false);
		gameFinished = true;
		stopAllGameObject ();
	}

	private void stopAllGameObject(){
		foreach (Transform child in userList.transform) {
			if (child.tag == "User") {
				child.GetComponent<WifiUser> ().setGameFinished ();
			}
		}
		userList.GetComponent<UserHandle> ().setFinished ();
	}
	public void addWifi() {

		if (Input.GetMouseButton (0)) {
			Ray ray = Camera.main.ScreenPointToRay (Input.mousePosition);
			RaycastHit hit;
			// Colliders tagged Button are skipped; a miss or such a hit still ends placement
			// below, without charging money.
			if (Physics.Raycast (ray, out hit, distance) && hit.collider.tag != "Button" ) {
				Vector3 pos = hit.point;
				// Wi-Fi stations sit at height 0; hi-fi ones are placed at 3.
				pos.y = 0;
				GameObject wifiSta = Instantiate (wifiStationPrefab, pos, hit.transform.rotation);
				wifiSta.transform.SetParent (Device.transform);
				money -= 100;
				score += 10f;

			}
			wifiText.SetActive (false);
			setAllBtnState (false);
			myLight.GetComponent<Light> ().intensity = 1;
			btnState = NONE_BTN;
		}
	}
	public void addHifi(){
		if (Input.GetMouseButton (0)) {
			Ray ray = Camera.main.ScreenPointToRay (Input.mousePosition);
			RaycastHit hit;
			if (Physics.Raycast (ray, out hit, distance) && hit.collider.tag != "Button" ) {
				Vector3 pos = hit.point;
				pos.y = 3;
				GameObject hifi01 = Instantiate (hifi, pos, hit.transform.rotation);
				hifi01.transform.SetParent (Device.transform);
				money -= 50;
				score += 15f;
			}
			hifiText.SetActive (false);
			setAllBtnState (false);
			myLight.GetComponent<Light> ().intensity = 1;
			btnState = NONE_BTN;
		}
	}
	/// <summary>
	/// Runs on the first Update after onClickSatellite and only once, since btnState goes back to
	/// NONE_BTN.
	/// </summary>
	public void addSatellite(){
		btnState = NONE_BTN;
		money -= 250;
		score += 30f;
		foreach (Transform child in userList.transform) {
			if (child.tag == "User") {
				child.GetComponent<WifiUser> ().reciveSatellite ();
			}
		}
		btnState = NONE_BTN;

	}

	public void onClickWifi(){
		wifiText.SetActive (true);
		setAllBtnState (true);
		myLight.GetComponent<Light> ().intensity = 0;
		btnState = WIFI_BTN;
	}
	public void onClickHifi(){
		hifiText.SetActive (true);
		setAllBtnState (true);
		myLight.GetComponent<Light> ().intensity = 0;
		btnState = HIFI_BTN;
	}
	public void onClickSatellite(){
		csEffect.SetActive (true);
		btnState = SAT_BTN;
	}

	/// <summary>
	/// Called by a user each second it is held by a station: 7 money and 5 score per call.
	/// </summary>
	public void addMoney(){
		money += 7;
		score += 5f;
	}

	/// <summary>
	/// true enters placement mode: all buttons go inactive and checkEnoughMoney stops re-enabling
	/// them; false lets the next check restore them by cost.
	/// </summary>
	public void setAllBtnState(bool isactive){
		putingTheDevice = isactive;
		wifiBtn.GetComponent<Button> ().interactable = !isactive;
		hifiBtn.GetComponent<Button> ().interactable = !isactive;
		satelliteBtn.GetComponent<Button>().interactable = !isactive;
	}

	/// <summary>
	/// Adds 10 s to the clock, records ShowAd 1 and resumes play after WaitForGame's delay.
	/// </summary>
	public void addTime(){
		gameTime += 10f;
		gameOver.SetActive (false);
		PlayerPrefs.SetInt ("ShowAd", 1);
		StartCoroutine (WaitForGame ());
	}
	public void playmore(){
		gameOver.SetActive (false);
		PlayerPrefs.SetInt ("ShowAd", 2);
		StartCoroutine (WaitForGame ());
	}
	public void addAdsMoney(){
		money += 200;
	}
	/// <summary>
	/// Clears gameFinished, then restarts the spawner and every User child, so play picks up where
	/// it froze.
	/// </summary>
	IEnumerator WaitForGame(){
		yield return new WaitForSeconds (4f);
		gameFinished = false;
		userList.GetComponent<UserHandle> ().setNotFinished ();
		foreach (Transform child in userList.transform) {
			if (child.tag == "User") {
				child.GetComponent<WifiUser> ().setGameNotFinished ();
			}
		}

	}
	public void addpoint(){
		gameTime += 1f;
	}
	public void backgame(){
		gameFinished = false;
		userList.GetComponent<UserHandle> ().setNotFinished ();
		foreach (Transform child in userList.transform) {
			if (child.tag == "User") {
				child.GetComponent<WifiUser> ().setGameNotFinished ();
			}
		}
	}
	public Slider PowerSlide;
	public GameObject wifiStationPrefab;
	public GameObject hifi;
	public GameObject Device;
	public GameObject myLight;
	public GameObject wifiText;
	public GameObject hifiText;
	public GameObject userList;
	public GameObject csEffect;
	public AudioSource Music;
	public GameObject wifiBtn;
	public GameObject hifiBtn;
	public GameObject satelliteBtn;
	public GameObject MoneyText;
	public GameObject secondText;
	public GameObject scoreText;
	public GameObject Win;
	public GameObject gameOver;
	public GameObject GamePanel;
	public Results result;
	public float distance = 100f;
	public float gameTime = 190f;
	private bool gameFinished = false;
	private bool putingTheDevice = false;
	public int money = 0;
	private float score = 0;
	private const int NONE_BTN = 0;
	private const int WIFI_BTN = 1;
	private const int HIFI_BTN = 2;
	private const int SAT_BTN = 3;
	private int btnState = NONE_BTN;


}
