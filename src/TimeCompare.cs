using UnityEngine;
using System;

/// <summary>
/// Measures the time away since the last Quit. It must be the first object of the scene, so the
/// other scripts read its values in their own Awake and Start.
/// </summary>
public class TimeCompare : MonoBehaviour {

	public static float timeDiff;
	public static bool newDay;

	void Awake () {
		newDay = false;
		Compare();
	}

	/// <summary>
	/// The engine sends the pause to this object first, so a resume has its values before the
	/// others read them.
	/// </summary>
	void OnApplicationPause (bool paused) {
		if (paused) {
			Quit();
		}
		else {
			Compare();
		}
	}

	public static void Quit () {
		PlayerPrefs.SetString("Quit_Time", DateTime.Now.ToBinary().ToString());
	}

	void Compare () {
		// Nothing saved yet is a first launch: it starts the tutorial and pays the first day.
		if (!PlayerPrefs.HasKey("Quit_Time")) {
			timeDiff = 0;
			newDay = true;
			PlayerPrefs.SetInt("Tuto", 1);
			Quit();
			return;
		}

		DateTime quitTime = DateTime.FromBinary(long.Parse(PlayerPrefs.GetString("Quit_Time")));
		DateTime now = DateTime.Now;

		timeDiff = (float)(now - quitTime).TotalSeconds;

		// A new day stays true until BonusManager has paid it, even across a same-day resume.
		newDay = newDay || now.Date != quitTime.Date;
	}
}
