/*
 * Button handlers that store a language code under the PlayerPrefs key Language, from 0 for
 * English to 5 for Spain. GetLanguage and getLanguage2 read it every frame, so labels change
 * without reloading the scene.
 */
using UnityEngine.UI;
using UnityEngine;
using UnityEngine.SceneManagement;

public class multilanguage : MonoBehaviour
{
    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }
    public void English()
    {
        PlayerPrefs.SetInt("Language", 0);


    }

    public void Arabic()
    {
        PlayerPrefs.SetInt("Language", 1);
    }
    public void France()
    {
        PlayerPrefs.SetInt("Language", 2);
    }
    public void Thai()
    {
        
        PlayerPrefs.SetInt("Language", 3);
    }
    public void China()
    {

        PlayerPrefs.SetInt("Language", 4);
    }

    public void Spain()
    {
        PlayerPrefs.SetInt("Language", 5);
    }
}
