using UnityEngine;

public class LevelSlection : MonoBehaviour {

	// While true, Manager draws the loading box.
	public static bool loadLevelbgImg;
}
