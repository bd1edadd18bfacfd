using UnityEngine;

public class LevelLocked : MonoBehaviour {

	private GameObject Level2;
	private GameObject Level3;
	private GameObject Level4;
	
	
	// Use this for initialization
	void Start () {
	
		// Find skips inactive objects, so these overlays must start active.
		Level2 = GameObject.Find("Level2Locked");
		Level3 = GameObject.Find("Level3Locked");
		Level4 = GameObject.Find("Level4Locked");
		
	}
	
	// Update is called once per frame
	void Update () {
		// Level N saved as 1 hides the lock over level N+1.
		if(PlayerPrefs.GetInt("Level1")== 1){
			 Level2.SetActive(false);
		}	
		if(PlayerPrefs.GetInt("Level2")== 1){
			 Level3.SetActive(false);
		}		
		if(PlayerPrefs.GetInt("Level3")== 1){
			 Level4.SetActive(false);
		}
	
	}
}
