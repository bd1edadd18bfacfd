/*
 * Turns the static end flags from Timer and Score into a level outcome. When time runs out or the
 * score target is met, it disables player input, freezes time with timeScale 0 and shows the
 * failed or success panel once. Escape toggles a pause. A cleared level stores its PlayerPrefs
 * flag, which LevelLocked reads, and shows an interstitial ad. The public methods reload or switch
 * scenes, or restore time.
 */
using UnityEngine;
using UnityEngine.Advertisements;
using Heyzap;

public class Mission_Status : MonoBehaviour {
	
	public string Mission_Status_Message;
	bool Status_failed = false;
	bool Status_paused = false;
	bool Status_cleared = false;
	
	public GameObject PannelSuccess;
	public GameObject PannelFailed;
	public GameObject PannelPaused;
	int pannelHandler = 0;
	
	bool adPlay = false;
	
	void Start () {
		
		HeyzapAds.start ("YOUR_HEYZAP_PUBLISHER_ID", 0);   
		HZInterstitialAd.fetch ();

		PannelFailed.SetActive(false);
		PannelPaused.SetActive(false);
		PannelSuccess.SetActive(false);

		count = 0;
		
		// timeScale persists across scene loads, so a replay after a freeze would stay stopped
		// without this. The static flags also survive loads and must be cleared here.
		Time.timeScale = 1;
		Status_failed = Status_paused = Status_cleared = false;
		Timer.Times_up = false;
		Score.level_cleared = false;
	}
	int count;
	
	void Update () {
		// If time runs out on the frame the score is met, both flags are set, but the success
		// branch below is tested first and wins.
		if(Timer.Times_up){
			
			if(Score.dontHit){
				Mission_Status_Message = "You Hit Wrong Object";
			}else{
				
				Mission_Status_Message = "Failed to complete Level!";
			}
			
			Status_failed = true;
			inputDisable();
			Time.timeScale = 0;
		}
		
		if(Score.level_cleared){
			Mission_Status_Message = "Level Completed Succesfully!";
			Status_cleared = true;
			inputDisable();
			Time.timeScale = 0;
			
		}
		// Ignored once the level has ended. Each press flips Status_paused, so a second press
		// restores input, time and music.
		if(Input.GetKeyDown (KeyCode.Escape) && !Score.level_cleared && !Timer.Times_up) {
			
			print("backspace");
			Mission_Status_Message = "Game Paused!";
			
			Status_paused = !Status_paused;
			
			if(Status_paused){
				inputDisable();
				GetComponent<AudioSource>().Stop();
				Time.timeScale = 0;
			}
			
			if(!Status_paused){
				inputEnable();
				Time.timeScale = 1;
				GetComponent<AudioSource>().Play();
			}
			
		}
		
	
		
		
		// Runs every frame after success. adPlay and pannelHandler keep the ad and the panel
		// switch to a single time, while the PlayerPrefs write repeats.
		if(Status_cleared){
			
			
			
			if(Application.loadedLevelName=="Level1"){
				PlayerPrefs.SetInt("Level1",1);
			}else if(Application.loadedLevelName=="Level2"){
				PlayerPrefs.SetInt("Level2",1);
			}else if(Application.loadedLevelName=="Level3"){
				PlayerPrefs.SetInt("Level3",1);
			}else{
				
			}
			if(adPlay==false){
				HZInterstitialAd.show ();
				adPlay=true;
			}
			
			if(pannelHandler < 1){
				
				PannelFailed.SetActive(false);
				PannelPaused.SetActive(false);
				PannelSuccess.SetActive(true);
				pannelHandler++;
				
			}
		}else if(Status_failed && pannelHandler < 1){
			
			InterstitialAdShow.Instance.ShowInterstitial();

			PannelFailed.SetActive(true);
			PannelPaused.SetActive(false);
			PannelSuccess.SetActive(false);
			pannelHandler++;
			
		}else if(Status_paused){
			
		}
		
	}
	
	
	void inputDisable(){
		GameObject Player = GameObject.FindGameObjectWithTag("Player");
		Player.GetComponent<FPSInputController>().enabled = false;
		
	}

	
	void inputEnable(){
		GameObject Player = GameObject.FindGameObjectWithTag("Player");
		Player.GetComponent<FPSInputController>().enabled = true;
		
	}
	
	public void GamePaused(){
		if(Advertisement.IsReady())
			Advertisement.Show ();
		
		PannelFailed.SetActive(false);
		PannelPaused.SetActive(true);
		PannelSuccess.SetActive(false);
		Time.timeScale = 0;

	}
	public void Replay(){
		
		Application.LoadLevel(Application.loadedLevel);
	}
	
	public void MenuBack(){
		
		Application.LoadLevel( "MainMenu" );
	}
	
	public void NextLevel(){
		
		// Relies on build order, so from build index 2 this loads index 3.
		int index = Application.loadedLevel;
		Application.LoadLevel(index + 1);

	}
	public void LoadLevels(){
		Application.LoadLevel( "LevelSelections" );
	}
	/// <summary>
	/// Restores time and hides panels only; Status_paused and player input stay unchanged.
	/// </summary>
	public void Resume(){
		Time.timeScale = 1;
		PannelFailed.SetActive(false);
		PannelPaused.SetActive(false);
		PannelSuccess.SetActive(false);
	}
	
}
