/*
 * Drives one wandering user: it walks forward at a random speed, now and then turns by a multiple
 * of 45 degrees or idles, and turns around on meeting another user. Stop or reciveSatellite halts
 * it; while halted it pays ClickToSpawn.addMoney each second and shows a coin. SetToDie ends
 * movement for good.
 */
using UnityEngine;

public class WifiUser : MonoBehaviour {


	Animator anim;

	public int speed;

	private bool isidle = false;
	private bool alive = true;
	private bool turnBacking = false;
	private bool gameFinished = false;
	private float stayTime = 0;
	private int direction;
	public AudioSource Happy;
	bool canGo = true;

	public GameObject coinPrefab;
	GameObject coin;
	bool addingMoney = false;

	// Use this for initialization
	void Start () {
		Happy.GetComponent<AudioSource>();

		direction = Random.Range (0, 8);
		gameObject.transform.Rotate (new Vector3 (0, direction * 45, 0));

		// Gives 10 to 19. MoveUp moves forward/speed per physics step, so speed 10 covers 0.1
		// units a step.
		speed = Random.Range (10, 20);

		anim = GetComponent<Animator> ();
		PlayAnim ("Walk");
	}
	
	// Update is called once per frame
	void Update () {
		// Spawns one coin at CoinPlaceholder while the user is being paid; the !coin check blocks
		// a second one while the first exists.
		if (addingMoney && !coin) {
			coin = Instantiate (coinPrefab);
			coin.transform.SetParent (transform);
			coin.transform.position = transform.Find ("CoinPlaceholder").position;
		}
	}
	void FixedUpdate(){
		if (gameFinished) {
			return;
		}
		if (alive) {
			if (canGo) {
				int number = Random.Range (0, 1000);
				if (number < 3) {
					ChangeUserActive ();
				}
				MoveUp ();
				addingMoney = false;
			} else {
				stayTime = stayTime + Time.deltaTime;
				if (stayTime > 1) {
					stayTime = 0;
					Camera.main.GetComponent<ClickToSpawn> ().addMoney ();
					addingMoney = true;
				}
				StopIt ();
			}

		} else {
			// A dead user latches gameFinished here on every step, so setGameNotFinished cannot
			// restart it.
			gameFinished = true;
		}
	}
	void OnTriggerEnter(Collider col){
		if (col.tag != "Device") {
			ChangeUserActive ();

		}
		if (col.tag == "User") {
			GoBack ();
		}
	}

	private void MoveUp(){
		if (!isidle) {
			gameObject.transform.position += gameObject.transform.forward / speed;
		}
	}
	private void StopIt(){
		Rigidbody rigidbody = GetComponent<Rigidbody> ();
		rigidbody.velocity = Vector3.zero;
	}
	public void SetToDie(){
		alive = false;
		PlayAnim ("Dead");
		GetComponent<Rigidbody> ().freezeRotation = false;
	}
	public void ChangeUserActive(){
		// Yields 0 to 8: 8 (one chance in nine) idles, and any other value turns relative to the
		// current heading by value × 45 degrees.
		int direction = Random.Range (0, 9);
		if (direction == 8) {

			isidle = true;
			PlayAnim ("Idle");
		} else {
			
			isidle = false;
			gameObject.transform.Rotate (new Vector3 (0, direction * 45, 0));
			PlayAnim ("Walk");
		}
	}
	private void PlayAnim(string name){
		if (anim) {
			anim.Play (name);
		}
	}
	public void Stop(){
		canGo = false;
		if (anim != null) {
			PlayAnim ("Happy");
		}
		
	}
	public void GoNow(){
		canGo = true;
		int direction = Random.Range (0, 8);
		isidle = false;
		gameObject.transform.Rotate (new Vector3 (0, direction * 45, 0));
		PlayAnim ("Walk");
	}
	public void reciveSatellite(){
		canGo = false;
		PlayAnim ("Happy");
		Invoke ("backToNormal", 2f);
	}
	public void backToNormal(){
		canGo = true;
		ChangeUserActive ();
	}
	public void GoBack(){
		// Station triggers call this on each physics step a user stays inside; the flag limits it
		// to one 180-degree turn per second.
		if (turnBacking) {
			return;
		}
		turnBacking = true;
		gameObject.transform.Rotate (new Vector3 (0, 180, 0));
		Invoke ("resetTurnBacking", 1f);
	}

	public void resetTurnBacking(){
		turnBacking = false;
	}
	public void setGameFinished(){
		gameFinished = true;
	}
	public void setGameNotFinished(){
		gameFinished = false;
	}
}
