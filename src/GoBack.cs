using UnityEngine;

public class GoBack : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		if (Input.GetKeyDown(KeyCode.Escape)){
			// Static, so the value survives the scene load below.
			Menu.shouldAdd=true;
			 Application.LoadLevel("Menu");
		}
	}
}
