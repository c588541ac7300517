/*
 * Runs the first-launch tutorial when the Tuto key is 1. Start hides the rooms and menus and
 * resets the bars and level. The steps then run in order: OpenGiftBirth, OpenKitchen 4 seconds
 * later, OpenBath, OpenRoom, and OpenHome, which schedules TutorialEnd one second later and
 * LevelUp half a second after that. TutorialEnd clears the key, restores the rooms, sets the bars
 * to play values and grants level progress.
 */
using UnityEngine;

public class TutoManager : MonoBehaviour {

	public static TutoManager tuto = null;
	public TutoManager tutoGO;
	public static bool isTutoEnable;
	public Animation bars;

	public GameObject intro;

	public GameObject[] menus;
	public GameObject living;
	public GameObject kitchen;
	public GameObject bathroom;
	public GameObject room;

	public GameObject skip;
	public GameObject arrowKitchen, arrowFood;
	public GameObject arrowBathroom, arrowSponge, arrowShower;
	public GameObject arrowRoom, arrowLamp;
	
	public BonusManager bonus;
	
	void Awake (){
		tuto = tutoGO;

		// A missing key reads as 0, so the tutorial runs only when the key has been set to 1.
		if(PlayerPrefs.GetInt("Tuto") == 1){
			isTutoEnable = true;
		}else{
			isTutoEnable = false;
		}
	}

	void Start () {
		if(isTutoEnable){

			Loader.loader.IntroGraphics();
			NGUITools.SetActive(intro, true);

			VoiceManager.voice.Birth();

			NGUITools.SetActive(CharacterManager.characterManager.character, false);
				
			// All four bars start full, and both the level and the level bar are reset to 1 in
			// PlayerPrefs and in LevelManager.
			BarManager.foodNow = 1;
			BarManager.energyNow = 1;
			BarManager.lifeNow = 1;
			BarManager.joyNow = 1;
				
			PlayerPrefs.SetInt("Level", 1);
			PlayerPrefs.SetInt("BarLevel", 1);
			LevelManager.currentLevel = PlayerPrefs.GetInt("Level");
			LevelManager.levelProgress = PlayerPrefs.GetInt("BarLevel");
				
			PlayerPrefs.SetFloat("Dirt_Time", 0);
			CharacterManager.characterManager.DirtTexture();

			PlayerPrefs.SetInt("Banane", 1);


			NGUITools.SetActive(living, false);
			NGUITools.SetActive(kitchen, false);
			NGUITools.SetActive(bathroom, false);
			NGUITools.SetActive(room, false);

			for (int i = 0; i < menus.Length; i ++){
				NGUITools.SetActive(menus[i], false);
			}

		}
	}

	public void OpenGiftBirth(){
		Loader.loader.IntroGraphicsDestroy();
		NGUITools.SetActive(intro, false);
		Loader.loader.LevelUpGraphics();
		NGUITools.SetActive(Loader.loader.levelUpBG, true);
		VoiceManager.voice.BirthIdleStop();
		Sound.sound.BabyOrGrow();

		Loader.levelUpParticle.Play();
		NGUITools.SetActive(CharacterManager.characterManager.character.gameObject, true);
		AnimationManager.animationManager.Tall01();

		Loader.fade.enabled = true;
		Loader.FadeOut();
		// OpenKitchen is called by name after 4 seconds, so the level-up graphics and particles
		// play first.
		Invoke("OpenKitchen", 4);
	}

	public void HideArrowKitchen () {
		NGUITools.SetActive(arrowKitchen, false);
	}

	public void HideArrowBathroom () {
		if(isTutoEnable){
			// During the tutorial, the character is made dirty here so the bathroom step has
			// something to clean.
			DirtManager.isDirt = true;
			CharacterManager.characterManager.DirtTexture();
		}
		NGUITools.SetActive(arrowBathroom, false);
	}

	public void HideArrowRoom () {
		NGUITools.SetActive(arrowRoom, false);
	}

	void OpenKitchen(){
		Loader.FadeOut();
		Loader.loader.LevelUpGraphicsDestroy();
		NGUITools.SetActive(Loader.loader.levelUpBG, false);
		Sound.sound.SpecialOffer();

		Loader.levelUpParticle.Stop();
		
		// Food was set to 1 in Start; this step has BarFood take 0.5 off it for the kitchen step.
		BarManager.substractFood = 0.5f;
		CharacterManager.bar.BarFood();
		
		NGUITools.SetActive(kitchen, true);
		NGUITools.SetActive(arrowKitchen, true);
		NGUITools.SetActive(arrowFood, true);
		
		ActiveAnimation.Play(bars, AnimationOrTween.Direction.Reverse);
		NGUITools.SetActive(skip, true);
	}

	public void OpenBath(){
		NGUITools.SetActive(kitchen, false);
		NGUITools.SetActive(bathroom, true);
		NGUITools.SetActive(arrowSponge, true);
		NGUITools.SetActive(arrowKitchen, false);
		NGUITools.SetActive(arrowBathroom, true);
	}

	public void OpenRoom(){
		BarManager.substractEnergy = 1f;
		CharacterManager.bar.BarEnergy();

		NGUITools.SetActive(bathroom, false);
		NGUITools.SetActive(room, true);
		NGUITools.SetActive(arrowLamp, true);
		NGUITools.SetActive(arrowBathroom, false);
		NGUITools.SetActive(arrowRoom, true);
	}

	public void OpenHome(){
		// The check stops repeated taps from replaying the sound and fade, or from scheduling a
		// second TutorialEnd while one is pending.
		if(!IsInvoking("TutorialEnd")){
			NGUITools.SetActive(arrowLamp, true);

			Sound.sound.IAPPurchase();
			
			Loader.fade.enabled = true;
			Loader.FadeIn();
			
			BarManager.addEnergy = 1f;
			CharacterManager.bar.BarEnergy();
		
			Invoke("TutorialEnd", 1);
		}
	}
	
	public void TutorialEnd()
	{
		PlayerPrefs.SetInt("Tuto", 0);
		isTutoEnable = false;
		Loader.FadeOut();
			
		// The bars are set to fixed play values, and each Bar method is called below to refresh
		// them.
		BarManager.foodNow = 0.5f;
		BarManager.energyNow = 0.75f;
		BarManager.lifeNow = 0.75f;
		BarManager.joyNow = 0.75f;
		
		PlayerPrefs.SetFloat("Dirt_Time", 0);
		DirtManager.isDirt = false;

		CharacterManager.characterManager.DirtTexture();
		
		PlayerPrefs.SetInt("Fraise", 1);
		CharacterManager.bar.BarFood();
		CharacterManager.bar.BarLife();
		CharacterManager.bar.BarJoy();
		CharacterManager.bar.BarEnergy();

		NGUITools.SetActive(living, true);
		NGUITools.SetActive(kitchen, true);
		NGUITools.SetActive(bathroom, true);
		NGUITools.SetActive(room, true);

		for (int i = 0; i < menus.Length; i ++){
			NGUITools.SetActive(menus[i], true);
		}

		NGUITools.SetActive(skip, false);
		NGUITools.SetActive(arrowKitchen, false);
		NGUITools.SetActive(arrowFood, false);
		NGUITools.SetActive(arrowBathroom, false);
		NGUITools.SetActive(arrowSponge, false);
		NGUITools.SetActive(arrowRoom, false);
		NGUITools.SetActive(arrowLamp, false);
		
		// Level progress comes in two parts: 80 now, and 20 in LevelUp half a second later, for
		// 100 in total.
		LevelManager.addLevel = 80;
		LevelManager.BarLevel();
		
		Invoke("LevelUp", 0.5f);
	}
	
	void LevelUp () {
		LevelManager.addLevel = 20;
		LevelManager.BarLevel();
		
		// BonusManager.Start is called directly, so the bonus logic runs after the tutorial's
		// level gain.
		bonus.Start();
	}
}
