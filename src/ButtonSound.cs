/*
 * Plays the assigned clip whenever this object's Button is clicked. Start adds an AudioSource,
 * sets its clip with playOnAwake off, and registers a listener that calls playsound.
 */
using UnityEngine;
using UnityEngine.UI;


[RequireComponent(typeof(Button))]
public class ButtonSound : MonoBehaviour {

    /// <summary>
    /// Both properties look the component up again on every access.
    /// </summary>
    Button button
    {
        get
        {
            return GetComponent<Button>();
        }
    }
    AudioSource source
    {
        get
        {
            return GetComponent<AudioSource>();
        }
    }
    public AudioClip sound;

    void Start() {

        gameObject.AddComponent<AudioSource>();
        this.source.clip = this.sound;
        this.source.playOnAwake = false;
        this.button.onClick.AddListener(() => {
            this.playsound();
        });

    }

    void Update() {

    }


    public void playsound()
    {
        this.source.PlayOneShot(this.sound);

    }

    public void clikdsound()
    {
    }
}
