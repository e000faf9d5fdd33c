/*
 * Applies the saved Music preference on load and toggles it from the mute button. A value of 0
 * means music on and any other value means muted; the disable object is shown while muted.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Advertisements;
public class soundFX : MonoBehaviour {
	public AudioSource Music;
	public GameObject disable;
	
	private AudioSource source
	{
		get { return GetComponent<AudioSource>() ; }
	}
	// Use this for initialization
	void Start () {
		Music.GetComponent<AudioSource>();
		if (PlayerPrefs.GetInt ("Music") == 0) {
			Music.mute = false;
			disable.gameObject.SetActive (false);
		} else {
			Music.mute = true;
			disable.gameObject.SetActive (true);
		}
	}
	
	// Update is called once per frame
	void Update () {
	}
	public void MuteSoundFX () {
	}
	/// <summary>
	/// Flips mute and stores 1 when muting and 0 when unmuting, the value ClickToSpawn reads at
	/// round start.
	/// </summary>
	public void MuteMusic () {
		if (Music.mute) {
			Music.mute = false;
			PlayerPrefs.SetInt ("Music", 0);
			disable.gameObject.SetActive (false);
		} else {
			Music.mute = true;
			PlayerPrefs.SetInt ("Music", 1);
			disable.gameObject.SetActive (true);
		}
	}
	
}
