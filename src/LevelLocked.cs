/*
 * Unlocks entries on the level-select screen. Each frame it hides a lock overlay once PlayerPrefs
 * holds 1 for the level before it.
 */
using UnityEngine;

public class LevelLocked : MonoBehaviour {

	private GameObject Level2Locked;
	private GameObject Level3Locked;
	private GameObject Level4Locked;
	
	
	// Use this for initialization
	void Start () {
	
		Level2Locked = GameObject.Find("Level2Locked");
		Level3Locked = GameObject.Find("Level3Locked");
		Level4Locked = GameObject.Find("Level4Locked");
		
	}
	
	// Update is called once per frame
	void Update () {
		// Mission_Status writes these keys when a level is cleared, so Level1 = 1 hides
		// Level2Locked, and so on.
		if(PlayerPrefs.GetInt("Level1")== 1){
			 Level2Locked.SetActive(false);
		}	
		if(PlayerPrefs.GetInt("Level2")== 1){
			 Level3Locked.SetActive(false);
		}		
		if(PlayerPrefs.GetInt("Level3")== 1){
			 Level4Locked.SetActive(false);
		}
	
	}
}
