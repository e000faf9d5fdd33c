/*
 * Runs one timed round from the main camera, driving WTWIFIUser users and reporting to a WResult
 * panel. Each frame the clock falls, the score rises, the money, clock and score text refresh, and
 * the Win panel appears when the clock reaches zero. Toolbar clicks only set btnState; the next
 * Update places a station at the mouse ray's hit or calls reciveSatellite on each User child.
 * Ending the round freezes users and spawner until addTime, playmore or backgame resumes them.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Advertisements;
public class WTClickToSpawn : MonoBehaviour {

	// Use this for initialization
	void Start () {
		// 1 or more in Music means muted; with no key the value is 0 and music plays.
		if (PlayerPrefs.GetInt ("Music") >= 1) {
			Music.mute = true;
		} else {
			Music.mute = false;
		}
		// Reset each round; addTime later writes 1 and playmore 2.
		PlayerPrefs.SetInt ("ShowAd", 0);
	
	}
	
	// Update is called once per frame
	void Update () {
		PowerSlide.value = score;
		// The slider clamps at maxValue, so after score passes it every frame re-stops the users
		// and spawner.
		if (PowerSlide.value == PowerSlide.maxValue) {
			stopAllGameObject ();
		}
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
	/// Each button's cost is its threshold: money 60 enables only hi-fi (50), leaving Wi-Fi (100)
	/// and satellite (250) off.
	/// </summary>
	private void checkEnoughMoney(){
		MoneyText.GetComponent<Text> ().text = money.ToString();
		// Buttons stay locked by setAllBtnState for the whole placement.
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
			wresult.countscore (score);
			GamePanel.SetActive (false);
			Win.SetActive (true);
			gameFinished = true;
			stopAllGameObject ();
		}
	}

	public void missionFail(){
		gameOver.SetActive (true);
		// NumOfTime is cleared when its value is a multiple of 3; a missing key reads as 0 and so
		// also counts. Unlike the timed end, the play panel stays visible.
		if (PlayerPrefs.GetInt("NumOfTime")%3 == 0) {
			PlayerPrefs.DeleteKey ("NumOfTime");
		}
		stopAllGameObject ();
		gameFinished = true;
	}

	private void stopAllGameObject(){
		foreach (Transform child in userList.transform) {
			if (child.tag == "User") {
				child.GetComponent<WTWIFIUser> ().setGameFinished ();
			}
		}
		userList.GetComponent<UserHandle> ().setFinished ();
	}
	public void addWifi() {

		if (Input.GetMouseButton (0)) {
			Ray ray = Camera.main.ScreenPointToRay (Input.mousePosition);
			RaycastHit hit;
			// A press on a Button-tagged collider or on nothing places no station, yet the lines
			// after it still leave placement mode.
			if (Physics.Raycast (ray, out hit, distance) && hit.collider.tag != "Button" ) {
				Vector3 pos = hit.point;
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
	/// Handled once on the Update after onClickSatellite, since btnState returns to NONE_BTN; every
	/// User child reacts.
	/// </summary>
	public void addSatellite(){
		btnState = NONE_BTN;
		money -= 250;
		score += 30f;
		foreach (Transform child in userList.transform) {
			if (child.tag == "User") {
				child.GetComponent<WTWIFIUser> ().reciveSatellite ();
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
	/// Each second a held user calls this: +7 money, +5 score.
	/// </summary>
	public void addMoney(){
		money += 7;
		score += 5f;
	}

	/// <summary>
	/// Locks all buttons and suspends cost checks while true; after false, the next
	/// checkEnoughMoney re-enables them by cost.
	/// </summary>
	public void setAllBtnState(bool isactive){
		putingTheDevice = isactive;
		wifiBtn.GetComponent<Button> ().interactable = !isactive;
		hifiBtn.GetComponent<Button> ().interactable = !isactive;
		satelliteBtn.GetComponent<Button>().interactable = !isactive;
	}

	public void addTime(){
		gameTime += 10f;
		gameOver.SetActive (false);
		PlayerPrefs.SetInt ("ShowAd", 1);
		StartCoroutine (WaitForGame ());
	}
	/// <summary>
	/// Resumes without extra time after WaitForGame's delay, recording ShowAd 2.
	/// </summary>
	public void playmore(){
		gameOver.SetActive (false);
		PlayerPrefs.SetInt ("ShowAd", 2);
		StartCoroutine (WaitForGame ());
	}
	public void addAdsMoney(){
		money += 200;
	}
	/// <summary>
	/// Resumes after a 4 s delay.
	/// </summary>
	IEnumerator WaitForGame(){
		yield return new WaitForSeconds (4f);
		gameFinished = false;
		userList.GetComponent<UserHandle> ().setNotFinished ();
		foreach (Transform child in userList.transform) {
			if (child.tag == "User") {
				child.GetComponent<WTWIFIUser> ().setGameNotFinished ();
			}
		}

	}
	public void addpoint(){
		gameTime += 1f;
	}
	/// <summary>
	/// Same resume as WaitForGame, with no wait.
	/// </summary>
	public void backgame(){
		gameFinished = false;
		userList.GetComponent<UserHandle> ().setNotFinished ();
		foreach (Transform child in userList.transform) {
			if (child.tag == "User") {
				child.GetComponent<WTWIFIUser> ().setGameNotFinished ();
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
	public WResult wresult;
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
