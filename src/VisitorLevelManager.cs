using UnityEngine;

/// <summary>
/// The player's saved level and boost, read for the visitor screen.
/// </summary>
public class VisitorLevelManager : MonoBehaviour {

	public static int currentLevel;
	public static float boost;

	void Awake () {
		currentLevel = PlayerPrefs.GetInt("Level", 1);
	}

	public static void GetBoostValue () {
		boost = PlayerPrefs.GetFloat("Level_Boost");
	}
}
