/*
 * Keeps the character's four needs (food, joy, energy, life) as static levels from 0 to 1 (food up
 * to 1.5), changes them once per second and animates the matching UI bars toward them. Other code
 * changes a need by setting a static add or subtract amount; the next tick applies it, clears it
 * and briefly shows that bar's change indicator. Init restores saved levels, applies the time
 * spent away and restarts the tick timers, and it runs again on every resume. Pausing saves food,
 * joy and energy and ends play mode.
 */
using UnityEngine;
using UnityEngine.Advertisements;


public class BarManager : MonoBehaviour {
	
	/// <summary>
	/// Inspector starting values, copied into the static joyDiff and energyDiff in Awake; Init then
	/// replaces them with saved prefs when those exist.
	/// </summary>
	public float energyDiffGO = 0;	
	public float joyDiffGO = 0;
	public static float joyDiff = 0;
	public static float energyDiff = 0;

	public float joySpeed;
	public float foodSpeed;
	public float lifeSpeed;
	public float energySpeed;

	public float joyUp_Speed;
	public float lifeUp_Speed;
	public float energyUp_Speed;
	
	/// <summary>
	/// Target levels the bars move toward: 0 is empty and 1 is full, and food may go up to 1.5.
	/// </summary>
	public static float joyNow;
	public static float foodNow;
	public static float lifeNow;
	public static float energyNow;

	/// <summary>
	/// A value of 1 makes the joy or energy tick rise by its up-speed instead of falling; Init and
	/// the sleep methods set energyUp to match isSleeping.
	/// </summary>
	internal int joyUp = 0;
	internal int energyUp = 0;

	/// <summary>
	/// Pending one-off changes; the next matching tick applies each of them once and resets it to
	/// 0.
	/// </summary>
	public static float substractJoy;
	public static float substractLife;
	public static float substractEnergy;
	public static float substractFood;

	public static float addFood;
	public static float addLife;
	public static float addEnergy;	
	public static float addJoy;	

	/// <summary>
	/// True for 3 s after a pending change is applied; while a flag is set, that bar's percent
	/// sprite is shown as the bar moves.
	/// </summary>
	private bool isFoodModified;
	private bool isLifeModified;
	private bool isEnergyModified;
	private bool isJoyModified;


	private bool isTired;

	public static bool isSleeping;
	public static bool isPlaying;

	public UISprite joyGo;
	public UISprite foodGo;	
	public UISprite lifeGo;
	public UISprite energyGo;
	public static UISprite joy;	
	public static UISprite food;	
	public static UISprite life;
	public static UISprite energy;

	public UILabel joyLabelGo;
	public UILabel foodLabelGo;	
	public UILabel lifeLabelGo;
	public UILabel energyLabelGo;
	public static UILabel joyLabel;	
	public static UILabel foodLabel;	
	public static UILabel lifeLabel;
	public static UILabel energyLabel;


	public UISprite joyPercentGo;
	public UISprite foodPercentGo;	
	public UISprite lifePercentGo;
	public UISprite energyPercentGo;
	public static UISprite joyPercent;	
	public static UISprite foodPercent;	
	public static UISprite lifePercent;
	public static UISprite energyPercent;
	


		
	/// <summary>
	/// Copies the inspector references into statics so that static methods and other classes can
	/// reach them; if there is more than one BarManager, the last Awake wins.
	/// </summary>
	void Awake () {

		energyDiff = energyDiffGO;
		joyDiff = joyDiffGO;

		joy = joyGo;
		food = foodGo;
		life = lifeGo;
		energy = energyGo;

		joyLabel = joyLabelGo;
		foodLabel = foodLabelGo;
		lifeLabel = lifeLabelGo;
		energyLabel = energyLabelGo;

		joyPercent = joyPercentGo;
		foodPercent = foodPercentGo;
		lifePercent = lifePercentGo;
		energyPercent = energyPercentGo;
		
	
	
	}
	
	
	/// <summary>
	/// Moves each sprite by 0.01 per frame toward its target. The 0.01 dead band stops it from
	/// oscillating around the target. Example: fill 0.50 and target 0.53 takes two frames to
	/// reach 0.52, then stops.
	/// </summary>
	void Update () {
		
		if (food.fillAmount < foodNow - 0.01f) {
			food.fillAmount += 0.01f;
			foodLabel.text = Mathf.Round(food.fillAmount * 100).ToString() + " %";
			// The indicator is shown only while the modified flag is set, so ordinary per-second
			// drift moves the bar without it.
			if (isFoodModified) foodPercent.alpha = 255;
		}
		
		else if (food.fillAmount > foodNow + 0.01f) {
			food.fillAmount -= 0.01f;
			foodLabel.text = Mathf.Round(food.fillAmount * 100).ToString() + " %";
			if (isFoodModified) foodPercent.alpha = 255;
		}
		
		if (life.fillAmount < lifeNow - 0.01f) {
			life.fillAmount += 0.01f;
			lifeLabel.text = Mathf.Round(life.fillAmount * 100).ToString() + " %";
			if (isLifeModified) lifePercent.alpha = 255;
		}
		
		else if (life.fillAmount > lifeNow + 0.01f) {
			life.fillAmount -= 0.01f;
			lifeLabel.text = Mathf.Round(life.fillAmount * 100).ToString() + " %";
			if (isLifeModified) lifePercent.alpha = 255;
		}
		
		if (energy.fillAmount < energyNow - 0.01f) {
			energy.fillAmount += 0.01f;
			energyLabel.text = Mathf.Round(energy.fillAmount * 100).ToString() + " %";
			if (isEnergyModified) energyPercent.alpha = 255;
		}
		
		else if (energy.fillAmount > energyNow + 0.01f) {
			energy.fillAmount -= 0.01f;
			energyLabel.text = Mathf.Round(energy.fillAmount * 100).ToString() + " %";
			if (isEnergyModified) energyPercent.alpha = 255;
		}
		
		if (joy.fillAmount < joyNow - 0.01f) {
			joy.fillAmount += 0.01f;
			joyLabel.text = Mathf.Round(joy.fillAmount * 100).ToString() + " %";
			if (isJoyModified) joyPercent.alpha = 255;
		}
		
		else if (joy.fillAmount > joyNow + 0.01f) {
			joy.fillAmount -= 0.01f;
			joyLabel.text = Mathf.Round(joy.fillAmount * 100).ToString() + " %";
			if (isJoyModified) joyPercent.alpha = 255;
		}

	}
	
	/// <summary>
	/// Outside the tutorial, food, joy and energy come from prefs, but life is rebuilt from three
	/// flags, one third each for DirtManager.isDirt, Teeth.isBrushDirt and Teeth.isWashDirt being
	/// false. Example: a clean body and brushed teeth with isWashDirt true give 0.667.
	/// </summary>
	public void Init() {


		if (!TutoManager.isTutoEnable) {
			foodNow = PlayerPrefs.GetFloat("Character_BarFood");
			joyNow = PlayerPrefs.GetFloat("Character_BarJoy");
			energyNow = PlayerPrefs.GetFloat("Character_BarEnergy");
						
			if (DirtManager.isDirt == true) {
				lifeNow = 0;
			}
			else {
				lifeNow = 0.33333334f;
			}
			
			if (Teeth.isBrushDirt == false) {
				lifeNow += 0.33333334f;
			}
			
			if (Teeth.isWashDirt == false) {
				lifeNow += 0.33333334f;
			}
		}

		if (PlayerPrefs.GetInt("Character_IsPlaying") == 1) {
			isPlaying = true;
		}
		
		if (PlayerPrefs.GetInt("Character_IsSleeping") == 1) {
			isSleeping = true;
		}
		
		
		// Cancelling first keeps a single timer per tick method, because Init runs again on each
		// resume.
		CancelInvoke("BarJoy");
		CancelInvoke("BarFood");
		CancelInvoke("BarLife");
		CancelInvoke("BarEnergy");
		CancelInvoke("SaveBar");
					
		// The needs tick every second starting now; the bars are saved every 10 s, the first save
		// after 10 s.
		InvokeRepeating("BarJoy", 0, 1);
		InvokeRepeating("BarFood", 0, 1);
		InvokeRepeating("BarLife", 0, 1);
		InvokeRepeating("BarEnergy", 0, 1);
		InvokeRepeating("SaveBar", 10, 10);
		
		PlayerPrefs.SetFloat("Character_TimeDiff", 0);
		joyDiff = PlayerPrefs.GetFloat("Character_JoyDiff", joyDiff);
		energyDiff = PlayerPrefs.GetFloat("Character_EnergyDiff", energyDiff);
		
		// Applies the time away at the tick rate: each tick moves a need by 1/speed, so timeDiff
		// counts as that many ticks. Example: foodNow 1.0, foodSpeed 3600 and timeDiff 1800 give
		// 0.5.
		foodNow = Mathf.Clamp(foodNow - (TimeCompare.timeDiff / foodSpeed), 0, 1.5f);

		// Energy recovers over the time away only if the character was saved asleep; joy rises
		// only if it was saved playing.
		if (isSleeping == false) {
			energyNow = Mathf.Clamp(energyNow - (TimeCompare.timeDiff / energySpeed), 0, 1);		
		}
		else {
			energyNow = Mathf.Clamp(energyNow + (TimeCompare.timeDiff / energyUp_Speed), 0, 1);
	
		}

		if (isPlaying == false) {
			joyNow = Mathf.Clamp(joyNow - (TimeCompare.timeDiff / joySpeed), 0, 1);
		}
		else {
			joyNow = Mathf.Clamp(joyNow + (TimeCompare.timeDiff / joyUp_Speed), 0, 1);
		}
		
		
		// A play left running while away is ended on return and grants its level up, and so does a
		// sleep that it interrupted.
		if (isPlaying) {
			LevelManager.LevelUp();
			IsPlayingFalse();
			
			if (isSleeping == true) {
				LevelManager.LevelUp();
				IsSleepingFalse();
			}
		}

		// Keeps the energy tick rising if the character is still asleep after the checks above.
		energyUp = isSleeping ? 1 : 0;
	}


	/// <summary>
	/// Runs one tick of each need right away, applying any pending amounts without waiting for the
	/// timer.
	/// </summary>
	public void InitCharacter() {
		BarJoy();
		BarFood();
		BarEnergy();
		BarLife();
	}	


// PLAYER PREFS METHODS


	public static void IsPlayingFalse() {
		// Each of these setters writes the pref and the static flag together, so Init sees the
		// same state after a restart.
		PlayerPrefs.SetInt("Character_IsPlaying", 0);
		isPlaying = false;
	}
	
	public static void IsPlayingTrue() {
		PlayerPrefs.SetInt("Character_IsPlaying", 1);
		isPlaying = true;
	}
	
	public static void IsSleepingTrue() {
		PlayerPrefs.SetInt("Character_IsSleeping", 1);
		isSleeping = true;
	}
	
	public static void IsSleepingFalse() {
		PlayerPrefs.SetInt("Character_IsSleeping", 0);
		isSleeping = false;
	}


	/// <summary>
	/// A joy tick drifts joy by 1/joySpeed (upward if joyUp is 1), then applies the pending
	/// amounts, clamping both steps to 0..1. If anything was pending, it restarts the 3 s indicator
	/// window and calls itself once more; that call adds one more drift step and then stops because
	/// the amounts are now 0.
	/// </summary>
	public void BarJoy() {
		
			if (joyUp == 1) {
			joyNow = Mathf.Clamp(joyNow + (1 / joyUp_Speed), 0, 1);
		}
		else {
			joyNow = Mathf.Clamp(joyNow - (1 / joySpeed), 0, 1);
		}
		
		joyNow = Mathf.Clamp(joyNow + addJoy - substractJoy, 0, 1);
				
		if ((addJoy != 0) || (substractJoy != 0)) {			
			CancelInvoke ("JoyModified");
			isJoyModified = true;
			addJoy = 0;
			substractJoy = 0;
			Invoke("JoyModified", 3);	
			BarJoy();

		}
	}
	
	/// <summary>
	/// Works like joy, but food is clamped to 0..1.5 and only falls by itself; the Fat call runs on
	/// every tick, including the repeat after a pending change.
	/// </summary>
	public void BarFood() {
	
		AnimationManager.animationManager.Fat();
		foodNow = Mathf.Clamp(foodNow - (1 / foodSpeed), 0, 1.5f);
		foodNow = Mathf.Clamp(foodNow + addFood - substractFood, 0, 1.5f);
		
		if ((addFood != 0) || (substractFood != 0)) {
			CancelInvoke ("FoodModified");		
			isFoodModified = true;
			substractFood = 0;
			addFood = 0;
			Invoke("FoodModified", 3);
			BarFood();
		}			
	}
	

	/// <summary>
	/// Life has no drift and changes only through pending amounts, such as the third added by a
	/// bath.
	/// </summary>
	public void BarLife() {
				
		lifeNow = Mathf.Clamp(lifeNow + addLife - substractLife, 0, 1);

		if ((addLife != 0) || (substractLife != 0)) {				
			CancelInvoke ("LifeModified");				
			isLifeModified = true;
			addLife = 0;
			substractLife = 0;
			Invoke("LifeModified", 3);
			BarLife();
		}					
	}



	/// <summary>
	/// Energy rises by 1/energyUp_Speed while energyUp is 1 and falls by 1/energySpeed otherwise.
	/// </summary>
	public void BarEnergy() {
		
		if (energyUp == 1) {
			energyNow = Mathf.Clamp(energyNow + (1 / energyUp_Speed), 0, 1);
		}
		else {
			energyNow = Mathf.Clamp(energyNow - (1 / energySpeed), 0, 1);
		}
		
		energyNow = Mathf.Clamp(energyNow + addEnergy - substractEnergy, 0, 1);

		
		if ((addEnergy != 0) || (substractEnergy != 0)) {			
			CancelInvoke ("EnergyModified");		
			isEnergyModified = true;
			addEnergy = 0;
			substractEnergy = 0;
			Invoke("EnergyModified", 3);
			BarEnergy();
		}
	}
	
	/// <summary>
	/// Outside the tutorial this toggles sleep: waking grants a level up and stops recovery, while
	/// falling asleep shows an ad, saves the current energy as energyDiff and starts recovery. In
	/// the tutorial it only opens the home screen.
	/// </summary>
	public void Sleep () {
		
		if (!TutoManager.isTutoEnable) {
			if (isSleeping == true) {		
				LevelManager.LevelUp();
				IsSleepingFalse();
				energyUp = 0;
			}
			
			else {
				IDManager.ShowAdsImmediate();
				energyDiff = energyNow;
				PlayerPrefs.SetFloat("Character_EnergyDiff", energyDiff);
				IsSleepingTrue();
				energyUp = 1;
			}		
		}
		else {
			TutoManager.tuto.OpenHome();
		}
	}
	
	/// <summary>
	/// Wakes the character with the same level up that Sleep grants; it does nothing if the
	/// character is already awake or the tutorial is on.
	/// </summary>
	public void AwakeIfSleep () {
		if (!TutoManager.isTutoEnable) {	
			if (isSleeping == true) {
				LevelManager.LevelUp();
				IsSleepingFalse();
				energyUp = 0;
			}
		}
	}
	
	/// <summary>
	/// Entering play ends any sleep without the wake level up and saves joy as it stands at the
	/// start.
	/// </summary>
	public static void Play() {
		
		IsPlayingTrue();
		IsSleepingFalse();
		
		PlayerPrefs.SetFloat("Character_JoyDiff", joyNow);	
	}
	
	/// <summary>
	/// Shows the two tutorial prompts when energy is 0.3 or below and hides them above that.
	/// Example: 0.30 counts as tired, 0.31 does not.
	/// </summary>
	public void TooTiredToPLay() {
		
		if (energyNow > 0.3f) {
			isTired = false;
		}
		else {
			isTired = true;
		}
		
		if (isTired == true) {			
			NGUITools.SetActive(Loader.loader.tutoGame, true);
			NGUITools.SetActive(Loader.loader.tutoAchievement, true);
		}
		else {
			NGUITools.SetActive(Loader.loader.tutoGame, false);
			NGUITools.SetActive(Loader.loader.tutoAchievement, false);
			
		}
	}
	

	/// <summary>
	/// Invoked 3 s after the last pending food change; each new change cancels and restarts it, so
	/// the indicator stays up while changes keep arriving.
	/// </summary>
	private void FoodModified() {
		foodPercent.alpha = 0;
		isFoodModified = false;
	}

	private void JoyModified() {
		joyPercent.alpha = 0;
		isJoyModified = false;
	}

	private void EnergyModified() {
		energyPercent.alpha = 0;
		isEnergyModified = false;
	}

	private void LifeModified() {
		lifePercent.alpha = 0;
		isLifeModified = false;
	}

	
	
	/// <summary>
	/// Life is not saved here because Init rebuilds it from the cleanliness flags.
	/// </summary>
	public static void Quit() {	
		
		IsPlayingFalse();	
		
		PlayerPrefs.SetFloat("Character_BarFood", foodNow);
		PlayerPrefs.SetFloat("Character_BarJoy", joyNow);
		PlayerPrefs.SetFloat("Character_BarEnergy", energyNow);

	}

	
	/// <summary>
	/// Pausing saves through Quit; resuming runs Init again to apply the time away.
	/// </summary>
	void OnApplicationPause(bool paused) {
		
		if (paused == true) {
			Quit();
		}
		
		if (paused == false) {
			Init();
		}
	}
	

	/// <summary>
	/// A periodic save, so an app that is killed loses at most about 10 s of bar changes.
	/// </summary>
	private void SaveBar() {

		PlayerPrefs.SetFloat("Character_BarFood", foodNow);
		PlayerPrefs.SetFloat("Character_BarJoy", joyNow);
		PlayerPrefs.SetFloat("Character_BarEnergy", energyNow);
	}
	
	
	
}
