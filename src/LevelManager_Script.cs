/*
 * Builds the level-select grid. Start instantiates one levelButton per LevelList entry under
 * Spacer, then unlocks, wires and stars it from PlayerPrefs keys made of "Level" plus the button
 * label. SaveAll then writes each tagged button's unlock flag back. These keys match the ones
 * Results writes only when a label is the bare number, so "3" gives Level3.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using UnityEngine.SceneManagement;

public class LevelManager_Script :  MonoBehaviour {

	// Use this for initialization
		public GameObject levelButton;
		public Transform Spacer;
		public List<level> LevelList;
		void Start () {
			Filllest();
		
		}
		
		// Update is called once per frame
		void Update () {
		
		}
	
		void Filllest()
		{
			foreach (level Level in LevelList)
			{
				GameObject panel = Instantiate(levelButton);
				LevelButtenNew button = panel.GetComponent<LevelButtenNew>();
				button.LevelText.text = Level.LevelText;
				// A stored 1 can unlock an entry, but a stored 0 never locks an entry marked
				// unlocked in the Inspector.
				if (PlayerPrefs.GetInt("Level" + button.LevelText.text) == 1)
				{
					Level.Unlocked = 1;
					Level.IsInteractable = true;
				
				}
				
                   button.unlocked = Level.Unlocked;
				button.GetComponent<Button>().interactable = Level.IsInteractable;
                // button is declared inside the loop, so each listener captures its own label.
                button.GetComponent<Button>().onClick.AddListener(() => { loadLevels("Level" + button.LevelText.text); });
                 

				// A stored star count of 2, for example, lights star1 and star2 only.
				if (PlayerPrefs.GetInt("Level" + button.LevelText.text + "_Star") >= 1)
				{
					button.star1.SetActive(true);
				}
				if (PlayerPrefs.GetInt("Level" + button.LevelText.text + "_Star") >= 2)
				{
					button.star2.SetActive(true);
				}
				if (PlayerPrefs.GetInt("Level" + button.LevelText.text + "_Star") >= 3)
				{
					button.star3.SetActive(true);
				}

				panel.transform.SetParent(Spacer, false);
				
			}
			SaveAll();
		}
	
		void SaveAll()
		{
			GameObject[] levelButtons = GameObject.FindGameObjectsWithTag("LevelButton");
			foreach (GameObject levelButton in levelButtons)
			{
				LevelButtenNew button = levelButton.GetComponent<LevelButtenNew>();
				PlayerPrefs.SetInt("Level" + button.LevelText.text, button.unlocked);
			
			}
		}
	
	    void DeleteAll()
		{
			PlayerPrefs.DeleteAll();
		}
		void loadLevels(string value)
		{
			SceneManager.LoadScene(value);
		}
	
		[System.Serializable]
		public class level
		{


			public string LevelText;
			public int Unlocked;
			public bool IsInteractable;

		}
	
	
  
}
