/*
 * Slides the object along x at Speed, which held left or right arrow keys change by Acceleration
 * per second, capped near MaxSpeed; releasing the keys keeps the current Speed.
 */
using System;
using UnityEngine;

[Serializable]
public class sliding : MonoBehaviour
{
	public float Speed;
	public float MaxSpeed;
	public float Acceleration;
	public float Deceleration;
	public sliding() {
		MaxSpeed=10;
		Acceleration=10;
		Deceleration=10;
	}
	public virtual void Update ()
	{
		if(Input.GetKey("left") && Speed > -MaxSpeed)
		{
			Speed-=Acceleration*Time.deltaTime;
		}
		else if(Input.GetKey("right") && Speed < MaxSpeed)
		{
			Speed+=Acceleration*Time.deltaTime;
		}
		Vector3 position = transform.position;
		position.x+=Speed*Time.deltaTime;
		transform.position = position;
	}
	public virtual void Main ()
	{
	}
}
