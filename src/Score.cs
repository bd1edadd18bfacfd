/*
 * Resets the static score and flags at scene start and copies Required_score into the static
 * target. Each frame it shows the score in a UI Text and sets level_cleared once score reaches
 * Required_score.
 */
using UnityEngine;
using UnityEngine.UI;

public class Score : MonoBehaviour {
	public static int score = 0;
	public int Required_score;
	public static bool level_cleared=false;
	public static int target;
	public  static bool dontHit;
	
	
	public GameObject ScoreObj;
	private Text scoreText;
	
	// Use this for initialization
	void Start () {
		target = Required_score;
		level_cleared=false;
		score = 0;
	
		dontHit = false;
		scoreText = ScoreObj.GetComponent<Text>();
	}
	float secod3;
	
	// Update is called once per frame
	void Update () {
		scoreText.text = "Score : " + score;
		
		if(score >= Required_score){
			level_cleared = true;
		}
		
	}

}
