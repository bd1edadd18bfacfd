using UnityEngine;

public class Timer : MonoBehaviour {

	// Set by EnemyFollow and LionFollow when a bite countdown runs out; Mission_Status fails the level.
	public static bool Times_up;
}
