using UnityEngine;
using UnityEngine.SceneManagement;

public class LoadScene : MonoBehaviour {

   // Update is called once per frame
   void Update () {
		
	}
   public void loadscene() { 
      // Loads by build index, so reordering the scenes in the build settings changes which scene
      // opens.
      SceneManager.LoadScene(24);
   }


}
