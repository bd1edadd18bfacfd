using UnityEngine;

public class Manager : MonoBehaviour {

	
	public GUISkin menuSkin;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		if(Input.GetKey("escape")){
			Application.LoadLevel("Menu");
		}
	}
	
	void OnGUI(){
		if(LevelSlection.loadLevelbgImg == true){
				// Needs menuSkin to define at least eight custom styles; index 7 is read here.
				GUI.Box(new Rect(Screen.width*0.3f,Screen.height*0.8f, Screen.width*0.4f, Screen.height*0.05f),string.Empty, menuSkin.customStyles[7]);
			
		}
	}
	
}
