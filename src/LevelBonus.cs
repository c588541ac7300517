using UnityEngine;

/// <summary>
/// A level-bonus button of the level-up screen: a tap stores the Loader select method it stands
/// for, which the Loader *Open method its button calls then runs.
/// </summary>
public class LevelBonus : MonoBehaviour {

	public string select;

	void OnClick () {
		Loader.buttonNameInvoked = select;
		Sound.sound.LevelBonus();
	}
}
