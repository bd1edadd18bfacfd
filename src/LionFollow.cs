using UnityEngine;

public class LionFollow : MonoBehaviour
{

	// Adjust these values to set the movespeed as well as the distance
	// that the object keeps from the target.
	public int MoveSpeed = 4;
	public int MaxDist = 10;
	public int MinDist = 5;
	
	// This has to be made public so that we can drag the player into it.
	public Transform Player;
	public static bool blood;
	public Texture2D img;
	private int power;
	public static int counter;
	public GUISkin powrTextr;
	public static float loops;
	public Texture2D bgimg;
	/// <summary>
	/// Static and separate from EnemyFollow.timesec: lions share one countdown, reset to 10 on each
	/// scene load.
	/// </summary>
	public static float timesec= 10f;
	static int tickedFrame;
	public Texture2D pwrimg;

	void Start (){
	blood= false;
	timesec = 10f;
	}
	void Update ()
	{
	if(blood == true && tickedFrame != Time.frameCount){
		tickedFrame = Time.frameCount;
		timesec -= Time.deltaTime;
		print(timesec);
		// Trips at 1, not 0, so an unbroken bite from 10 ends the level in about 9 seconds.
		if(timesec<=1f){
		print(timesec);
		Timer.Times_up = true;
		}
		}
	transform.LookAt(Player);
	// If the target is at least MinDist away then move towards it.
	if (Vector3.Distance (transform.position, Player.position) >= MinDist) {
			transform.position += transform.forward * MoveSpeed * Time.deltaTime;
			
		}

	 //	If the target is within MaxDist then attack it.
		if (Vector3.Distance (transform.position, Player.position) <= MaxDist)
        {
             GetComponent<Animation>().Play("jumpAttack");
				counter++;
				print(counter);
				// Static, so the last lion updated in a frame decides whether the countdown runs.
				blood = true;
			
        }else
        {
			blood = false;
             GetComponent<Animation>().Play("run");
        }
	        //	If the Target isn't within a certain range then take no action.
        if (Vector3.Distance(transform.position, Player.position) > MaxDist)
        {
             transform.position += transform.forward*0f *  Time.deltaTime;
        }
	}
	void OnGUI (){
		if(Timer.Times_up ==true){
		}

	}

}
