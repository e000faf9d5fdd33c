using System.Collections.Generic;
using UnityEngine;
using System.Linq;
/// <summary>
/// Spawns users under this object at free spawn points, one attempt every 100 physics ticks.
/// </summary>
public class UserHandle : MonoBehaviour {

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	public GameObject user;
	public GameObject spawn;
	/// <summary>
	/// Starting at 99 makes the first tick reach 100, so the first spawn is tried straight away.
	/// </summary>
	int ticks = 99;
	int spawnAttempts = 0;
	const int allNum = 10;
	private bool gameFinished = false;

	void FixedUpdate(){
		if (gameFinished) {
			return;
		}
		ticks = ticks + 1;
		// spawnAttempts is reset once it reaches 9, so it never gets to allNum (10) and the cap
		// below never stops spawning.
		if (spawnAttempts >= 9) {
			spawnAttempts = 0;
		}
		if (ticks >= 100) {
			if (spawnAttempts >= allNum) {
				return;
			}
			ticks = 0;
			spawnAttempts = spawnAttempts + 1;
			// A spawn attempt counts toward spawnAttempts even when every point is busy and nobody
			// is created.
			GameObject[] spawnable = GetSpawnableList ();
			if (spawnable.Count () > 0) {
				GameObject newUser = Instantiate (user);
				newUser.transform.SetParent (gameObject.transform);
				// The list is built a second time; it may be shorter than spawnable if a point
				// filled up in between.
				GameObject spawnPoint = GetSpawnableList () [Random.Range (0, spawnable.Count ())];
				newUser.transform.position = spawnPoint.transform.position;
			}
		}
	}

	/// <summary>
	/// Every child of spawn must have a SpawnPointDetector.
	/// </summary>
	GameObject[] GetSpawnableList(){
		List<GameObject> list = new List<GameObject> ();
		foreach (Transform child in spawn.transform) {
			if (child.gameObject.GetComponent<SpawnPointDetector> ().hasPeopleAround () == false) {
				list.Add (child.gameObject);
			}
		}
		return list.ToArray ();
	}
	public void setFinished(){
		gameFinished = true;
	}
	public void setNotFinished(){
		gameFinished = false;
	}
}
