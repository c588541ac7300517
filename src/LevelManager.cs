using UnityEngine;

/// <summary>
/// The player's level: points fill the level bar, and every 100 points give a level up.
/// </summary>
public class LevelManager : MonoBehaviour {

	public static LevelManager levelManager;
	public LevelManager levelManagerGO;

	public static int currentLevel;
	public static int levelProgress;
	public static float boost;
	public static int addLevel;

	public static bool isLevelUp;
	public static bool isWaitingLevelUp;

	public UISprite levelBar;
	public GameObject levelUpMenu;

	void Awake () {
		levelManager = levelManagerGO;

		// A missing level means a new pet at level 1.
		currentLevel = PlayerPrefs.GetInt("Level", 1);
		levelProgress = PlayerPrefs.GetInt("BarLevel");
		GetBoostValue();

		isLevelUp = false;
		isWaitingLevelUp = false;
	}

	/// <summary>
	/// Loader.Awake sets the label field, so the label is written here and not in Awake.
	/// </summary>
	void Start () {
		Loader.levelCurrentLabel.text = currentLevel.ToString();
		levelBar.fillAmount = levelProgress / 100f;

		InvokeRepeating("WaitingLevelUp", 1, 1);
	}

	public static void GetBoostValue () {
		boost = PlayerPrefs.GetFloat("Level_Boost");
	}

	/// <summary>
	/// The boost is a percentage of extra points: with boost 10, 20 points give 22. Each full 100
	/// points is a level up, and the rest stays on the bar.
	/// </summary>
	public static void BarLevel () {
		levelProgress += (int)Mathf.Round(addLevel * (1 + boost / 100));
		addLevel = 0;

		while (levelProgress >= 100) {
			levelProgress -= 100;
			LevelUp();
		}

		PlayerPrefs.SetInt("BarLevel", levelProgress);
		levelManager.levelBar.fillAmount = levelProgress / 100f;
	}

	/// <summary>
	/// The level goes up at once; its screen waits while the tutorial runs or the pet sleeps.
	/// </summary>
	public static void LevelUp () {
		currentLevel++;
		PlayerPrefs.SetInt("Level", currentLevel);
		Loader.levelCurrentLabel.text = currentLevel.ToString();

		// Items of the new level make their shop badges show.
		NotifsManager.notifs.Start();

		if (TutoManager.isTutoEnable || BarManager.isSleeping) {
			isWaitingLevelUp = true;
		}
		else {
			ShowLevelUp();
		}
	}

	static void ShowLevelUp () {
		isWaitingLevelUp = false;
		Sound.sound.Level();

		// A second level up while the screen is open keeps the graphics already loaded.
		if (!isLevelUp) {
			isLevelUp = true;
			Loader.levelUpParticle.Play();
			Loader.loader.LevelGraphics();
			NGUITools.SetActive(levelManager.levelUpMenu, true);
		}

		RateManager.RatePrompt();
	}

	void WaitingLevelUp () {
		if (isWaitingLevelUp && !TutoManager.isTutoEnable && !BarManager.isSleeping) {
			ShowLevelUp();
		}
	}

	public void LevelUpClose () {
		NGUITools.SetActive(levelUpMenu, false);
		Loader.loader.LevelGraphicsDestroy();
		Loader.levelUpParticle.Stop();
		isLevelUp = false;
	}
}
