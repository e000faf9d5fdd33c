/*
 * Builds the level-select grid for WLevel scenes. Start instantiates one levelButton per LevelList
 * entry under Spacer, then unlocks, wires and stars it from PlayerPrefs keys made of "WLevel" plus
 * the label. These are the keys WResult writes when labels are bare numbers. SaveAll then stores
 * every tagged button's unlock flag, so Inspector-marked unlocks persist.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using UnityEngine.SceneManagement;

public class WTLevelManager_Script :  MonoBehaviour {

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
				if (PlayerPrefs.GetInt("WLevel" + button.LevelText.text) == 1)
				{
					Level.Unlocked = 1;
					Level.IsInteractable = true;
				
				}
				
                   button.unlocked = Level.Unlocked;
				button.GetComponent<Button>().interactable = Level.IsInteractable;
                // Clicking loads the scene named WLevel plus the label, for example WLevel4 for
                // label 4.
                button.GetComponent<Button>().onClick.AddListener(() => { loadLevels("WLevel" + button.LevelText.text); });
                 

				if (PlayerPrefs.GetInt("WLevel" + button.LevelText.text + "_Star") >= 1)
				{
					button.star1.SetActive(true);
				}
				if (PlayerPrefs.GetInt("WLevel" + button.LevelText.text + "_Star") >= 2)
				{
					button.star2.SetActive(true);
				}
				if (PlayerPrefs.GetInt("WLevel" + button.LevelText.text + "_Star") >= 3)
				{
					button.star3.SetActive(true);
				}

				panel.transform.SetParent(Spacer, false);
				
			}
			SaveAll();
		}
	
		void SaveAll()
		{
			// Only active objects tagged LevelButton are found, so the prefab needs that tag for
			// its flag to be saved.
			GameObject[] levelButtons = GameObject.FindGameObjectsWithTag("LevelButton");
			foreach (GameObject levelButton in levelButtons)
			{
				LevelButtenNew button = levelButton.GetComponent<LevelButtenNew>();
				PlayerPrefs.SetInt("WLevel" + button.LevelText.text, button.unlocked);
			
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
