/*
 * Data a level button carries: its label, an unlock flag and three star objects.
 */
using UnityEngine;
using UnityEngine.UI;

public class LevelButtenNew : MonoBehaviour
{


    public Text LevelText;
    public int unlocked;
 
	public GameObject star1;
    public GameObject star2;
    public GameObject star3;
}
