/*
 * Gives a spawned effect object a timed life: on start it shifts by PositionOffset and optionally
 * randomizes rotation, then each frame changes any attached Light's intensity, and after LifeTime
 * seconds it spawns SpawnEnd at its pose and destroys itself.
 */
using System;
using UnityEngine;
using Object=UnityEngine.Object;

[Serializable]
public class ParticleSetting : MonoBehaviour
{
	public bool LightSource;
	public float LightIntensityMult;
	public float LifeTime;
	public bool RandomRotation;
	public GameObject SpawnEnd;
	public Vector3 PositionOffset;
	private float timetemp;
	public ParticleSetting() {
		// With these defaults a light loses 0.5 intensity per second, so one starting at 1 is near
		// 0.5 when the one-second life ends.
		LightIntensityMult=-0.5f;
		LifeTime=1;
	}
	public virtual void Start ()
	{
		timetemp=Time.time;
		gameObject.transform.position = gameObject.transform.position + PositionOffset;
		if(RandomRotation)
		{
			Quaternion rotation = gameObject.transform.rotation;
			rotation.x = UnityEngine.Random.rotation.x;
			gameObject.transform.rotation = rotation;
			rotation = gameObject.transform.rotation;
			rotation.y = UnityEngine.Random.rotation.y;
			gameObject.transform.rotation = rotation;
			rotation = gameObject.transform.rotation;
			rotation.z = UnityEngine.Random.rotation.z;
			gameObject.transform.rotation = rotation;
		}
	}
	public virtual void Update ()
	{
		if(Time.time > timetemp + LifeTime)
		{
			if(SpawnEnd)
			{
				Instantiate(SpawnEnd,transform.position,transform.rotation);
			}
			Destroy(this.gameObject);
		}
		if(gameObject.GetComponent<Light>())
		GetComponent<Light>().intensity+=LightIntensityMult*Time.deltaTime;
		}
	public virtual void Main ()
	{
	}
}
