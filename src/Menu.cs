/*
 * Sets the global audio pause state from the saved Sound preference at startup and draws the menu
 * background box on each GUI pass. GoBack sets the static shouldAdd before it loads this scene.
 */
using UnityEngine;
using Heyzap;



public class Menu : MonoBehaviour {

	public bool LevelsMenu;
	public GUISkin MenuSkin;
	
	public static bool innerLevelmeOpt;
	
	bool sound = false;
	
	int count;
	public static bool bannerShow= false;
	public static bool shouldAdd= false;
	
	
	
	
	void Start () {
		
		count = 0;
		
		// A missing Sound key reads as 0, so audio starts paused until a 1 is saved.
		if(PlayerPrefs.GetInt("Sound")== 0){
			AudioListener.pause = true;
		}
		else{
			AudioListener.pause = false;

		}
		
	}
	
	// Update is called once per frame
	void Update () {
		
		if(Input.GetKeyDown(KeyCode.Escape)){
		}
			
		
		
		
		
	}
	
	void OnGUI(){
	
		
		//Background Element for Menu System
		
		GUI.Box (new Rect (Screen.width * 0.1f, Screen.height * 0.15f, Screen.width * 0.8f, Screen.height * 0.75f), string.Empty, MenuSkin.customStyles[1]);
		
		
		
		
		
		
		
		
		
	}
	
	void SoundOff(){
		GetComponent<AudioSource>().Stop();
	}
	
	void SoundOn(){
		GetComponent<AudioSource>().Play();
	}
	
	
	
	
}
