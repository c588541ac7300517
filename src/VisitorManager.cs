/*
 * Builds one randomly generated visitor and its house, then handles the like and reward actions
 * shown on that screen. In Awake it rolls an outfit and a furnished set of four rooms, writes each
 * pick into static fields on the Visitor dressing and decor classes, and then calls Create on the
 * five dressing components. Start picks the SD or HD visitor atlas by screen height, runs a short
 * flag-shuffling animation that settles on a random flag, and computes a starting like count from
 * the level and boost in VisitorLevelManager. Like and Reward change the shown labels and saved
 * PlayerPrefs values, and Quit clears the VisitorCustom room flags and loads the _Main scene. Most
 * picks share one rule: draw an index, keep it if the current level meets that item's
 * levelRequired entry, and otherwise keep it only on a 1 in 10 roll.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class VisitorManager : MonoBehaviour {
	/// <summary>
	/// Shows the reward amount: "1" in the sticker branch of Reward, or the diamond count from 1 to
	/// 10 in the other branch.
	/// </summary>
	public UILabel rewardLabel;
	/// <summary>
	/// Reward activates one of these per call, chosen by saved sticker progress; neither is
	/// switched off anywhere in this class.
	/// </summary>
	public GameObject diamonds, sticker;

	/// <summary>
	/// Diamond amount from the last Reward call; it is only written in the diamonds branch.
	/// </summary>
	private int reward;
	
	/// <summary>
	/// flag holds the final random flag chosen in Start; flagIntro cycles through random flags
	/// during the intro and is then set to match flag.
	/// </summary>
	public UISprite flag, flagIntro;

	/// <summary>
	/// Displays randomLike, both after the start roll and after each Like call.
	/// </summary>
	public UILabel like;
	/// <summary>
	/// Running like count: it starts at the value from RandomLikeAlgorythm and grows by one per
	/// Like call.
	/// </summary>
	private int randomLike;
	/// <summary>
	/// These and the fields below hold the last drawn index per slot. They keep the drawn number
	/// even when the level gate rejected it, so they can differ from what the matching static
	/// randomCharacter or random field ends up holding.
	/// </summary>
	private int randomHat, randomCloth, randomSkin, randomEyes, randomGlasses;
	private int randomLivingSky, randomLivingGround, randomLivingCarpet, randomLivingLeft, randomLivingRight;
	private int randomRoomWall, randomRoomLamp, randomRoomPillow, randomRoomBed, randomRoomShelf;
	private int randomBathroomWall, randomBathroomGround, randomBathroomCarpet, randomBathroomMirror, randomBathroomTowel;
	private int randomKitchenWall, randomKitchenFridge, randomKitchenWindow, randomKitchenTable;
	/// <summary>
	/// Kept in a field so Quit can drop the reference before unloading unused assets.
	/// </summary>
	private UIAtlas visitorAtlas;

	/// <summary>
	/// Both rolls run in Awake, before this object's Start, so the static choices and the Create
	/// calls happen before the atlas, flag and like setup.
	/// </summary>
	void Awake(){
		RandomCharacterAlgorythm();
		RandomDecoAlgorythm();
	}

	// Use this for initialization
	void Start () {
		// The loaded atlas acts as a reference atlas; setting its NGUI replacement below makes
		// sprites that use it draw from the chosen HD or SD atlas.
		visitorAtlas = Resources.Load ("Atlas/Visitor/Visitor", typeof(UIAtlas)) as UIAtlas;
		// A screen 720 pixels tall or more takes the HD branch; one 640 pixels tall takes the SD
		// branch.
		if (Screen.height >= 720) {
			visitorAtlas.replacement = Resources.Load ("Atlas/Visitor/Visitor_HD", typeof(UIAtlas)) as UIAtlas;
		} else {
			visitorAtlas.replacement = Resources.Load ("Atlas/Visitor/Visitor_SD", typeof(UIAtlas)) as UIAtlas;
		}
		// Integer Random.Range excludes its upper bound, so the flag number runs from 1 to 44.
		flag.spriteName = "Flag" + Random.Range(1, 45);
		// flag anim
		InvokeRepeating("FlagIntro", 0, 0.075f);
		// FlagIntro fires at 0, 0.075, 0.15 seconds and so on, so about 17 changes happen before
		// StopFlagIntro runs at 1.25 seconds and shows the real flag.
		Invoke("StopFlagIntro", 1.25f);
		// LIKE ALGORYTHM
		RandomLikeAlgorythm ();
	}
	
	/// <summary>
	/// Each call shows a random flag from 1 to 44, drawn independently of the final flag, so the
	/// same flag can repeat during the shuffle.
	/// </summary>
	void FlagIntro () {
		flagIntro.spriteName = "Flag" + Random.Range(1, 45);
	}
	/// <summary>
	/// flag.spriteName is already set in Start before this runs, so copying it makes the intro
	/// sprite end on the same flag.
	/// </summary>
	void StopFlagIntro () {
		flagIntro.spriteName = flag.spriteName;
		CancelInvoke("FlagIntro");
	}

	/// <summary>
	/// There is no cap or guard: each call adds one like, so repeated calls keep counting upward.
	/// </summary>
	public void Like() {
		// increment random Like
		randomLike++;
		// After updating the label, the saved Travel_Like_Give counter is bumped;
		// PlayerPrefs.GetInt returns 0 for a missing key, so the first like stores 1.
		like.text = randomLike.ToString();
		
		// stats
		PlayerPrefs.SetInt("Travel_Like_Give", PlayerPrefs.GetInt("Travel_Like_Give") + 1);
	}
	
	/// <summary>
	/// Chooses between a sticker and diamonds by saved sticker progress; a missing
	/// Stickers_Progress key reads as 0 and gives a sticker.
	/// </summary>
	public void Reward() {
		// Progress 78 still gives a sticker; from 79 upward only diamonds are given.
		if (PlayerPrefs.GetInt ("Stickers_Progress") < 79) {
			// sticker
			NGUITools.SetActive(sticker, true);
			rewardLabel.text = "1";

			// Stickers_Won is set to 1 rather than added to, so several sticker rewards before it
			// is read still leave it at 1.
			PlayerPrefs.SetInt("Stickers_Won", 1);
		} else {
			// diamonds
			NGUITools.SetActive(diamonds, true);
			// Integer Range excludes 11, so the reward is 1 to 10 diamonds.
			reward = Random.Range(1,11);
			rewardLabel.text = reward.ToString();
			
			// Adds to the saved total; for example 25 saved diamonds plus a reward of 7 stores 32.
			PlayerPrefs.SetInt("Diamonds", PlayerPrefs.GetInt("Diamonds")+reward);
		}
	}

	/// <summary>
	/// Computes the starting like count from the level and boost, then adds a bonus chosen by level
	/// band.
	/// </summary>
	void RandomLikeAlgorythm () {
		// Called first so boost holds a current value before the formula reads it. In the formula
		// the level multiplier is 1 to 9 and the boost multiplier 0 to 4; if boost carries a
		// fraction the int cast drops it. At level 15 with boost 2, draws of 3 and 4 give 45 + 8 =
		// 53, and the band for levels 11 to 20 then adds 10 to 24.
		VisitorLevelManager.GetBoostValue ();
		// random like 
		randomLike = (Random.Range (1, 10) * VisitorLevelManager.currentLevel) + (Random.Range(0, 5) * (int)VisitorLevelManager.boost);
		// Each band adds a higher bonus range, with exclusive upper bounds. Levels above 99 match
		// no band and get no bonus.
		if (VisitorLevelManager.currentLevel <= 10){
			// Levels of 10 or below, including 0 or negative values, land in this band and add 0
			// to 9.
			randomLike += Random.Range (0, 10);
		} else if (VisitorLevelManager.currentLevel <= 20){
			randomLike += Random.Range (10, 25);
		} else if (VisitorLevelManager.currentLevel <= 30){
			randomLike += Random.Range (20, 50);
		} else if (VisitorLevelManager.currentLevel <= 40){
			randomLike += Random.Range (30, 75);
		} else if (VisitorLevelManager.currentLevel <= 50){
			randomLike += Random.Range (40, 100);
		} else if (VisitorLevelManager.currentLevel <= 60){
			randomLike += Random.Range (50, 125);
		} else if (VisitorLevelManager.currentLevel <= 70){
			randomLike += Random.Range (70, 150);
		} else if (VisitorLevelManager.currentLevel <= 80){
			// The band for levels 71 to 80 widens sharply to 80 to 299, against 70 to 149 in the
			// band just below.
			randomLike += Random.Range (80, 300);
		} else if (VisitorLevelManager.currentLevel <= 90){
			randomLike += Random.Range (90, 400);
		} else if (VisitorLevelManager.currentLevel <= 99){
			randomLike += Random.Range (100, 500);
		}
		// Shows the rolled value; Like later builds on this same field.
		like.text = randomLike.ToString();
	}
	/// <summary>
	/// CharacterRandom runs first so every static index is set before the five Create calls.
	/// </summary>
	void RandomCharacterAlgorythm () {
		// random character algorythm
		CharacterRandom ();
		VisitorCharacterManager.characterManager.custom.dressingSkin.Create ();
		VisitorCharacterManager.characterManager.custom.dressingCloth.Create ();
		VisitorCharacterManager.characterManager.custom.dressingHat.Create ();
		VisitorCharacterManager.characterManager.custom.dressingEyes.Create ();
		VisitorCharacterManager.characterManager.custom.dressingGlasses.Create ();
	}
	/// <summary>
	/// Fourteen equally likely layouts, each 1 in 14. Case 0 uses "Same" rooms everywhere, where
	/// items may reuse the wall or sky index; cases 1 to 11 mix them with fully random rooms. Case 12
	/// is random everywhere, and case 13 uses one index for every item.
	/// </summary>
	void RandomDecoAlgorythm () {
		// random deco algorythm
		switch (Random.Range(0,14)){
		// Living Same appears in 7 of the 14 cases, Room Same in 7, Bathroom Same in 6 and Kitchen
		// Same in 6. Cases 0 to 12 cover 13 of the 16 Same and Random mixes of the four rooms;
		// Living and Bathroom Same with Room and Kitchen Random, for example, is not among them.
		case 0:
			LivingSame();
			RoomSame();
			BathroomSame();
			KitchenSame();
			break;
		case 1:
			LivingSame();
			RoomRandom();
			BathroomRandom();
			KitchenRandom();
			break;
		case 2:
			LivingRandom();
			RoomSame();
			BathroomRandom();
			KitchenRandom();
			break;
		case 3:
			LivingRandom();
			RoomRandom();
			BathroomSame();
			KitchenRandom();
			break;
		case 4:
			LivingRandom();
			RoomRandom();
			BathroomRandom();
			KitchenSame();
			break;
		case 5:
			LivingSame();
			RoomSame();
			BathroomRandom();
			KitchenRandom();
			break;
		case 6:
			LivingRandom();
			RoomSame();
			BathroomSame();
			KitchenRandom();
			break;
		case 7:
			LivingSame();
			RoomRandom();
			BathroomRandom();
			KitchenSame();
			break;
		case 8:
			LivingSame();
			RoomSame();
			BathroomSame();
			KitchenRandom();
			break;
		case 9:
			LivingRandom();
			RoomSame();
			BathroomSame();
			KitchenSame();
			break;
		case 10:
			LivingSame();
			RoomRandom();
			BathroomSame();
			KitchenSame();
			break;
		case 11:
			LivingSame();
			RoomSame();
			BathroomRandom();
			KitchenSame();
			break;
		case 12:
			LivingRandom();
			RoomRandom();
			BathroomRandom();
			KitchenRandom();
			break;
		case 13:
			// Skips the per-room methods, so the room random fields other than randomLivingSky
			// keep their earlier values.
			AllSame();
			break;
		}
	}
	/// <summary>
	/// Skin and eyes always receive a value here, while cloth, glasses and hat can keep whatever
	/// their static held before this call.
	/// </summary>
	void CharacterRandom(){
		// SKIN
		randomSkin = Random.Range (1, VisitorCharacterManager.characterManager.custom.dressingSkin.levelRequired.Length);
		// An item passes the gate when its levelRequired entry is at or below the current level;
		// an entry of 12 passes at level 12 but not at level 11.
		if (VisitorCharacterManager.characterManager.custom.dressingSkin.levelRequired[randomSkin] <= VisitorLevelManager.currentLevel){
			VisitorDressingSkin.randomCharacter = randomSkin;
		} else if (Random.Range(0, 10) == 1) {
			VisitorDressingSkin.randomCharacter = randomSkin;
		} else {
			// Otherwise the skin falls back to index 1, which is used without checking its own
			// level requirement.
			VisitorDressingSkin.randomCharacter = 1;
		}
		// EYES
		randomEyes = Random.Range (1, VisitorCharacterManager.characterManager.custom.dressingEyes.levelRequired.Length);
		if (VisitorCharacterManager.characterManager.custom.dressingEyes.levelRequired[randomEyes] <= VisitorLevelManager.currentLevel){
			VisitorDressingEyes.randomCharacter = randomEyes;
		} else if (Random.Range(0, 10) == 1) {
			VisitorDressingEyes.randomCharacter = randomEyes;
		} else {
			VisitorDressingEyes.randomCharacter = 1;
		}
		// CLOTH
		if (Random.Range (0, 10) != 1) {
			randomCloth = Random.Range (0, VisitorCharacterManager.characterManager.custom.dressingCloth.levelRequired.Length);
			if (VisitorCharacterManager.characterManager.custom.dressingCloth.levelRequired[randomCloth] <= VisitorLevelManager.currentLevel){
				VisitorDressingCloth.randomCharacter = randomCloth;
			} else if (Random.Range(0, 10) == 1) {
				VisitorDressingCloth.randomCharacter = randomCloth;
			}
		} else {
			VisitorDressingCloth.randomCharacter = 0;
		}
		// GLASSES
		if (Random.Range (0, 10) != 1) {
			randomGlasses = Random.Range (0, VisitorCharacterManager.characterManager.custom.dressingGlasses.levelRequired.Length);
			if (VisitorCharacterManager.characterManager.custom.dressingGlasses.levelRequired[randomGlasses] <= VisitorLevelManager.currentLevel){
				VisitorDressingGlasses.randomCharacter = randomGlasses;
			} else if (Random.Range(0, 10) == 1) {
				VisitorDressingGlasses.randomCharacter = randomGlasses;
			}
		} else {
			VisitorDressingGlasses.randomCharacter = 0;
		}
		// HAT
		if (Random.Range (0, 10) != 1) {
			randomHat = Random.Range (0, VisitorCharacterManager.characterManager.custom.dressingHat.levelRequired.Length);
			if (VisitorCharacterManager.characterManager.custom.dressingHat.levelRequired[randomHat] <= VisitorLevelManager.currentLevel){
				VisitorDressingHat.randomCharacter = randomHat;
			} else if (Random.Range(0, 10) == 1) {
				VisitorDressingHat.randomCharacter = randomHat;
			}
		} else {
			VisitorDressingHat.randomCharacter = 0;
		}
	}
	/// <summary>
	/// Builds the living room around one base index: each item other than the sky has an even
	/// chance to reuse the sky draw.
	/// </summary>
	void LivingSame () {
		// The sky is drawn and gated first; the other items compare against this raw draw even
		// when the gate did not apply it.
		randomLivingSky = Random.Range(1,VisitorCharacterManager.characterManager.custom.livingSky.levelRequired.Length);
		if (VisitorCharacterManager.characterManager.custom.livingSky.levelRequired[randomLivingSky] <= VisitorLevelManager.currentLevel){
			VisitorLivingSky.random = randomLivingSky;
		} else if (Random.Range(0, 10) == 1) {
			VisitorLivingSky.random = randomLivingSky;
		}
		// Range(0, 2) returns 0 or 1, so the reuse branch runs half the time.
		if (Random.Range(0,2) == 1){
			// Reuse happens only if the ground array has that index; a sky draw of 7 with a ground
			// array of length 6 fails the check and redraws from 1 to 5.
			if(VisitorCharacterManager.characterManager.custom.livingGround.levelRequired.Length > randomLivingSky) {
				randomLivingGround = randomLivingSky;
			} else {
				randomLivingGround = Random.Range(1,VisitorCharacterManager.characterManager.custom.livingGround.levelRequired.Length);
			}
		} else {
			randomLivingGround = Random.Range(1,VisitorCharacterManager.characterManager.custom.livingGround.levelRequired.Length);
		}
		// Each item is gated on its own, so a reused index can still be rejected, which leaves the
		// static at its earlier value.
		if (VisitorCharacterManager.characterManager.custom.livingGround.levelRequired[randomLivingGround] <= VisitorLevelManager.currentLevel){
			VisitorLivingGround.random = randomLivingGround;
		} else if (Random.Range(0, 10) == 1) {
			VisitorLivingGround.random = randomLivingGround;
		}
		// Carpet, left and right repeat the ground steps, each against the same sky index.
		if (Random.Range(0,2) == 1){
			if(VisitorCharacterManager.characterManager.custom.livingCarpet.levelRequired.Length > randomLivingSky) {
				randomLivingCarpet = randomLivingSky;
			} else {
				randomLivingCarpet = Random.Range(1,VisitorCharacterManager.characterManager.custom.livingCarpet.levelRequired.Length);
			}
		} else {
			randomLivingCarpet = Random.Range(1,VisitorCharacterManager.characterManager.custom.livingCarpet.levelRequired.Length);
		}
		if (VisitorCharacterManager.characterManager.custom.livingCarpet.levelRequired[randomLivingCarpet] <= VisitorLevelManager.currentLevel){
			VisitorLivingCarpet.random = randomLivingCarpet;
		} else if (Random.Range(0, 10) == 1) {
			VisitorLivingCarpet.random = randomLivingCarpet;
		}
		if (Random.Range(0,2) == 1){
			if(VisitorCharacterManager.characterManager.custom.livingLeft.levelRequired.Length > randomLivingSky) {
				randomLivingLeft = randomLivingSky;
			} else {
				randomLivingLeft = Random.Range(1,VisitorCharacterManager.characterManager.custom.livingLeft.levelRequired.Length);
			}
		} else {
			randomLivingLeft = Random.Range(1,VisitorCharacterManager.characterManager.custom.livingLeft.levelRequired.Length);
		}
		if (VisitorCharacterManager.characterManager.custom.livingLeft.levelRequired[randomLivingLeft] <= VisitorLevelManager.currentLevel){
			VisitorLivingLeft.random = randomLivingLeft;
		} else if (Random.Range(0, 10) == 1) {
			VisitorLivingLeft.random = randomLivingLeft;
		}
		if (Random.Range(0,2) == 1){
			if(VisitorCharacterManager.characterManager.custom.livingRight.levelRequired.Length > randomLivingSky) {
				randomLivingRight = randomLivingSky;
			} else {
				randomLivingRight = Random.Range(1,VisitorCharacterManager.characterManager.custom.livingRight.levelRequired.Length);
			}
		} else {
			randomLivingRight = Random.Range(1,VisitorCharacterManager.characterManager.custom.livingRight.levelRequired.Length);
		}
		if (VisitorCharacterManager.characterManager.custom.livingRight.levelRequired[randomLivingRight] <= VisitorLevelManager.currentLevel){
			VisitorLivingRight.random = randomLivingRight;
		} else if (Random.Range(0, 10) == 1) {
			VisitorLivingRight.random = randomLivingRight;
		}
	}
	/// <summary>
	/// Draws every living item independently from 1 to Length - 1 with the same level gate and 1 in
	/// 10 pass; a rejected pick leaves that static unchanged.
	/// </summary>
	void LivingRandom () {
		randomLivingSky = Random.Range(1,VisitorCharacterManager.characterManager.custom.livingSky.levelRequired.Length);
		if (VisitorCharacterManager.characterManager.custom.livingSky.levelRequired[randomLivingSky] <= VisitorLevelManager.currentLevel){
			VisitorLivingSky.random = randomLivingSky;
		} else if (Random.Range(0, 10) == 1) {
			VisitorLivingSky.random = randomLivingSky;
		}
		randomLivingGround = Random.Range(1,VisitorCharacterManager.characterManager.custom.livingGround.levelRequired.Length);
		if (VisitorCharacterManager.characterManager.custom.livingGround.levelRequired[randomLivingGround] <= VisitorLevelManager.currentLevel){
			VisitorLivingGround.random = randomLivingGround;
		} else if (Random.Range(0, 10) == 1) {
			VisitorLivingGround.random = randomLivingGround;
		}
		randomLivingCarpet = Random.Range(1,VisitorCharacterManager.characterManager.custom.livingCarpet.levelRequired.Length);
		if (VisitorCharacterManager.characterManager.custom.livingCarpet.levelRequired[randomLivingCarpet] <= VisitorLevelManager.currentLevel){
			VisitorLivingCarpet.random = randomLivingCarpet;
		} else if (Random.Range(0, 10) == 1) {
			VisitorLivingCarpet.random = randomLivingCarpet;
		}
		randomLivingLeft = Random.Range(1,VisitorCharacterManager.characterManager.custom.livingLeft.levelRequired.Length);
		if (VisitorCharacterManager.characterManager.custom.livingLeft.levelRequired[randomLivingLeft] <= VisitorLevelManager.currentLevel){
			VisitorLivingLeft.random = randomLivingLeft;
		} else if (Random.Range(0, 10) == 1) {
			VisitorLivingLeft.random = randomLivingLeft;
		}
		randomLivingRight = Random.Range(1,VisitorCharacterManager.characterManager.custom.livingRight.levelRequired.Length);
		if (VisitorCharacterManager.characterManager.custom.livingRight.levelRequired[randomLivingRight] <= VisitorLevelManager.currentLevel){
			VisitorLivingRight.random = randomLivingRight;
		} else if (Random.Range(0, 10) == 1) {
			VisitorLivingRight.random = randomLivingRight;
		}
	}
	/// <summary>
	/// Same scheme as LivingSame, with the wall draw as the base index that shelf, pillow, lamp and
	/// bed may reuse.
	/// </summary>
	void RoomSame () {
		randomRoomWall = Random.Range(1,VisitorCharacterManager.characterManager.custom.roomWall.levelRequired.Length);
		if (VisitorCharacterManager.characterManager.custom.roomWall.levelRequired[randomRoomWall] <= VisitorLevelManager.currentLevel){
			VisitorRoomWall.random = randomRoomWall;
		} else if (Random.Range(0, 10) == 1) {
			VisitorRoomWall.random = randomRoomWall;
		}
		if (Random.Range(0,2) == 1){
			if(VisitorCharacterManager.characterManager.custom.roomShelf.levelRequired.Length > randomRoomWall) {
				randomRoomShelf = randomRoomWall;
			} else {
				randomRoomShelf = Random.Range(1,VisitorCharacterManager.characterManager.custom.roomShelf.levelRequired.Length);
			}
		} else {
			randomRoomShelf = Random.Range(1,VisitorCharacterManager.characterManager.custom.roomShelf.levelRequired.Length);
		}
		if (VisitorCharacterManager.characterManager.custom.roomShelf.levelRequired[randomRoomShelf] <= VisitorLevelManager.currentLevel){
			VisitorRoomShelf.random = randomRoomShelf;
		} else if (Random.Range(0, 10) == 1) {
			VisitorRoomShelf.random = randomRoomShelf;
		}
		if (Random.Range(0,2) == 1){
			if(VisitorCharacterManager.characterManager.custom.roomPillow.levelRequired.Length > randomRoomWall) {
				randomRoomPillow = randomRoomWall;
			} else {
				randomRoomPillow = Random.Range(1,VisitorCharacterManager.characterManager.custom.roomPillow.levelRequired.Length);
			}
		} else {
			randomRoomPillow = Random.Range(1,VisitorCharacterManager.characterManager.custom.roomPillow.levelRequired.Length);
		}
		if (VisitorCharacterManager.characterManager.custom.roomPillow.levelRequired[randomRoomPillow] <= VisitorLevelManager.currentLevel){
			VisitorRoomPillow.random = randomRoomPillow;
		} else if (Random.Range(0, 10) == 1) {
			VisitorRoomPillow.random = randomRoomPillow;
		}
		if (Random.Range(0,2) == 1){
			if(VisitorCharacterManager.characterManager.custom.roomLamp.levelRequired.Length > randomRoomWall) {
				randomRoomLamp = randomRoomWall;
			} else {
				randomRoomLamp = Random.Range(1,VisitorCharacterManager.characterManager.custom.roomLamp.levelRequired.Length);
			}
		} else {
			randomRoomLamp = Random.Range(1,VisitorCharacterManager.characterManager.custom.roomLamp.levelRequired.Length);
		}
		if (VisitorCharacterManager.characterManager.custom.roomLamp.levelRequired[randomRoomLamp] <= VisitorLevelManager.currentLevel){
			VisitorRoomLamp.random = randomRoomLamp;
		} else if (Random.Range(0, 10) == 1) {
			VisitorRoomLamp.random = randomRoomLamp;
		}
		if (Random.Range(0,2) == 1){
			if(VisitorCharacterManager.characterManager.custom.roomBed.levelRequired.Length > randomRoomWall) {
				randomRoomBed = randomRoomWall;
			} else {
				randomRoomBed = Random.Range(1,VisitorCharacterManager.characterManager.custom.roomBed.levelRequired.Length);
			}
		} else {
			randomRoomBed = Random.Range(1,VisitorCharacterManager.characterManager.custom.roomBed.levelRequired.Length);
		}
		if (VisitorCharacterManager.characterManager.custom.roomBed.levelRequired[randomRoomBed] <= VisitorLevelManager.currentLevel){
			VisitorRoomBed.random = randomRoomBed;
		} else if (Random.Range(0, 10) == 1) {
			VisitorRoomBed.random = randomRoomBed;
		}
	}
	/// <summary>
	/// Independent draws for wall, pillow, shelf, lamp and bed, each gated like the others, with no
	/// shared base index.
	/// </summary>
	void RoomRandom () {
		randomRoomWall = Random.Range(1,VisitorCharacterManager.characterManager.custom.roomWall.levelRequired.Length);
		if (VisitorCharacterManager.characterManager.custom.roomWall.levelRequired[randomRoomWall] <= VisitorLevelManager.currentLevel){
			VisitorRoomWall.random = randomRoomWall;
		} else if (Random.Range(0, 10) == 1) {
			VisitorRoomWall.random = randomRoomWall;
		}
		randomRoomPillow = Random.Range(1,VisitorCharacterManager.characterManager.custom.roomPillow.levelRequired.Length);
		if (VisitorCharacterManager.characterManager.custom.roomPillow.levelRequired[randomRoomPillow] <= VisitorLevelManager.currentLevel){
			VisitorRoomPillow.random = randomRoomPillow;
		} else if (Random.Range(0, 10) == 1) {
			VisitorRoomPillow.random = randomRoomPillow;
		}
		randomRoomShelf = Random.Range(1,VisitorCharacterManager.characterManager.custom.roomShelf.levelRequired.Length);
		if (VisitorCharacterManager.characterManager.custom.roomShelf.levelRequired[randomRoomShelf] <= VisitorLevelManager.currentLevel){
			VisitorRoomShelf.random = randomRoomShelf;
		} else if (Random.Range(0, 10) == 1) {
			VisitorRoomShelf.random = randomRoomShelf;
		}
		randomRoomLamp = Random.Range(1,VisitorCharacterManager.characterManager.custom.roomLamp.levelRequired.Length);
		if (VisitorCharacterManager.characterManager.custom.roomLamp.levelRequired[randomRoomLamp] <= VisitorLevelManager.currentLevel){
			VisitorRoomLamp.random = randomRoomLamp;
		} else if (Random.Range(0, 10) == 1) {
			VisitorRoomLamp.random = randomRoomLamp;
		}
		randomRoomBed = Random.Range(1,VisitorCharacterManager.characterManager.custom.roomBed.levelRequired.Length);
		if (VisitorCharacterManager.characterManager.custom.roomBed.levelRequired[randomRoomBed] <= VisitorLevelManager.currentLevel){
			VisitorRoomBed.random = randomRoomBed;
		} else if (Random.Range(0, 10) == 1) {
			VisitorRoomBed.random = randomRoomBed;
		}
	}
	/// <summary>
	/// The wall draw is the base index; ground, carpet, mirror and towel each reuse it half the
	/// time when their array is long enough.
	/// </summary>
	void BathroomSame () {
		randomBathroomWall = Random.Range(1,VisitorCharacterManager.characterManager.custom.bathroomWall.levelRequired.Length);
		if (VisitorCharacterManager.characterManager.custom.bathroomWall.levelRequired[randomBathroomWall] <= VisitorLevelManager.currentLevel){
			VisitorBathroomWall.random = randomBathroomWall;
		} else if (Random.Range(0, 10) == 1) {
			VisitorBathroomWall.random = randomBathroomWall;
		}
		if (Random.Range(0,2) == 1){
			if(VisitorCharacterManager.characterManager.custom.bathroomGround.levelRequired.Length > randomBathroomWall) {
				randomBathroomGround = randomBathroomWall;
			} else {
				randomBathroomGround = Random.Range(1,VisitorCharacterManager.characterManager.custom.bathroomGround.levelRequired.Length);
			}
		} else {
			randomBathroomGround = Random.Range(1,VisitorCharacterManager.characterManager.custom.bathroomGround.levelRequired.Length);
		}
		if (VisitorCharacterManager.characterManager.custom.bathroomGround.levelRequired[randomBathroomGround] <= VisitorLevelManager.currentLevel){
			VisitorBathroomGround.random = randomBathroomGround;
		} else if (Random.Range(0, 10) == 1) {
			VisitorBathroomGround.random = randomBathroomGround;
		}
		if (Random.Range(0,2) == 1){
			if(VisitorCharacterManager.characterManager.custom.bathroomCarpet.levelRequired.Length > randomBathroomWall) {
				randomBathroomCarpet = randomBathroomWall;
			} else {
				randomBathroomCarpet = Random.Range(1,VisitorCharacterManager.characterManager.custom.bathroomCarpet.levelRequired.Length);
			}
		} else {
			randomBathroomCarpet = Random.Range(1,VisitorCharacterManager.characterManager.custom.bathroomCarpet.levelRequired.Length);
		}
		if (VisitorCharacterManager.characterManager.custom.bathroomCarpet.levelRequired[randomBathroomCarpet] <= VisitorLevelManager.currentLevel){
			VisitorBathroomCarpet.random = randomBathroomCarpet;
		} else if (Random.Range(0, 10) == 1) {
			VisitorBathroomCarpet.random = randomBathroomCarpet;
		}
		if (Random.Range(0,2) == 1){
			if(VisitorCharacterManager.characterManager.custom.bathroomMirror.levelRequired.Length > randomBathroomWall) {
				randomBathroomMirror = randomBathroomWall;
			} else {
				randomBathroomMirror = Random.Range(1,VisitorCharacterManager.characterManager.custom.bathroomMirror.levelRequired.Length);
			}
		} else {
			randomBathroomMirror = Random.Range(1,VisitorCharacterManager.characterManager.custom.bathroomMirror.levelRequired.Length);
		}
		if (VisitorCharacterManager.characterManager.custom.bathroomMirror.levelRequired[randomBathroomMirror] <= VisitorLevelManager.currentLevel){
			VisitorBathroomMirror.random = randomBathroomMirror;
		} else if (Random.Range(0, 10) == 1) {
			VisitorBathroomMirror.random = randomBathroomMirror;
		}
		if (Random.Range(0,2) == 1){
			if(VisitorCharacterManager.characterManager.custom.bathroomTowel.levelRequired.Length > randomBathroomWall) {
				randomBathroomTowel = randomBathroomWall;
			} else {
				randomBathroomTowel = Random.Range(1,VisitorCharacterManager.characterManager.custom.bathroomTowel.levelRequired.Length);
			}
		} else {
			randomBathroomTowel = Random.Range(1,VisitorCharacterManager.characterManager.custom.bathroomTowel.levelRequired.Length);
		}
		if (VisitorCharacterManager.characterManager.custom.bathroomTowel.levelRequired[randomBathroomTowel] <= VisitorLevelManager.currentLevel){
			VisitorBathroomTowel.random = randomBathroomTowel;
		} else if (Random.Range(0, 10) == 1) {
			VisitorBathroomTowel.random = randomBathroomTowel;
		}
	}
	/// <summary>
	/// Independent draws for each bathroom item, with the same gate and no fallback for a rejected
	/// pick.
	/// </summary>
	void BathroomRandom () {
		randomBathroomWall = Random.Range(1,VisitorCharacterManager.characterManager.custom.bathroomWall.levelRequired.Length);
		if (VisitorCharacterManager.characterManager.custom.bathroomWall.levelRequired[randomBathroomWall] <= VisitorLevelManager.currentLevel){
			VisitorBathroomWall.random = randomBathroomWall;
		} else if (Random.Range(0, 10) == 1) {
			VisitorBathroomWall.random = randomBathroomWall;
		}
		randomBathroomGround = Random.Range(1,VisitorCharacterManager.characterManager.custom.bathroomGround.levelRequired.Length);
		if (VisitorCharacterManager.characterManager.custom.bathroomGround.levelRequired[randomBathroomGround] <= VisitorLevelManager.currentLevel){
			VisitorBathroomGround.random = randomBathroomGround;
		} else if (Random.Range(0, 10) == 1) {
			VisitorBathroomGround.random = randomBathroomGround;
		}
		randomBathroomCarpet = Random.Range(1,VisitorCharacterManager.characterManager.custom.bathroomCarpet.levelRequired.Length);
		if (VisitorCharacterManager.characterManager.custom.bathroomCarpet.levelRequired[randomBathroomCarpet] <= VisitorLevelManager.currentLevel){
			VisitorBathroomCarpet.random = randomBathroomCarpet;
		} else if (Random.Range(0, 10) == 1) {
			VisitorBathroomCarpet.random = randomBathroomCarpet;
		}
		randomBathroomMirror = Random.Range(1,VisitorCharacterManager.characterManager.custom.bathroomMirror.levelRequired.Length);
		if (VisitorCharacterManager.characterManager.custom.bathroomMirror.levelRequired[randomBathroomMirror] <= VisitorLevelManager.currentLevel){
			VisitorBathroomMirror.random = randomBathroomMirror;
		} else if (Random.Range(0, 10) == 1) {
			VisitorBathroomMirror.random = randomBathroomMirror;
		}
		randomBathroomTowel = Random.Range(1,VisitorCharacterManager.characterManager.custom.bathroomTowel.levelRequired.Length);
		if (VisitorCharacterManager.characterManager.custom.bathroomTowel.levelRequired[randomBathroomTowel] <= VisitorLevelManager.currentLevel){
			VisitorBathroomTowel.random = randomBathroomTowel;
		} else if (Random.Range(0, 10) == 1) {
			VisitorBathroomTowel.random = randomBathroomTowel;
		}
	}
	/// <summary>
	/// The wall draw is the base index for fridge, window and table, each reused half the time when
	/// it fits that item's array.
	/// </summary>
	void KitchenSame () {
		randomKitchenWall = Random.Range(1,VisitorCharacterManager.characterManager.custom.kitchenWall.levelRequired.Length);
		if (VisitorCharacterManager.characterManager.custom.kitchenWall.levelRequired[randomKitchenWall] <= VisitorLevelManager.currentLevel){
			VisitorKitchenWall.random = randomKitchenWall;
		} else if (Random.Range(0, 10) == 1) {
			VisitorKitchenWall.random = randomKitchenWall;
		}
		if (Random.Range(0,2) == 1){
			if (VisitorCharacterManager.characterManager.custom.kitchenFridge.levelRequired.Length > randomKitchenWall) {
				randomKitchenFridge = randomKitchenWall;
			} else {
				randomKitchenFridge = Random.Range(1,VisitorCharacterManager.characterManager.custom.kitchenFridge.levelRequired.Length);
			}
		} else {
			randomKitchenFridge = Random.Range(1,VisitorCharacterManager.characterManager.custom.kitchenFridge.levelRequired.Length);
		}
		if (VisitorCharacterManager.characterManager.custom.kitchenFridge.levelRequired[randomKitchenFridge] <= VisitorLevelManager.currentLevel){
			VisitorKitchenFridge.random = randomKitchenFridge;
		} else if (Random.Range(0, 10) == 1) {
			VisitorKitchenFridge.random = randomKitchenFridge;
		}
		if (Random.Range(0,2) == 1){
			if(VisitorCharacterManager.characterManager.custom.kitchenWindow.levelRequired.Length > randomKitchenWall) {
				randomKitchenWindow = randomKitchenWall;
			} else {
				randomKitchenWindow = Random.Range(1,VisitorCharacterManager.characterManager.custom.kitchenWindow.levelRequired.Length);
			}
		} else {
			randomKitchenWindow = Random.Range(1,VisitorCharacterManager.characterManager.custom.kitchenWindow.levelRequired.Length);
		}
		if (VisitorCharacterManager.characterManager.custom.kitchenWindow.levelRequired[randomKitchenWindow] <= VisitorLevelManager.currentLevel){
			VisitorKitchenWindow.random = randomKitchenWindow;
		} else if (Random.Range(0, 10) == 1) {
			VisitorKitchenWindow.random = randomKitchenWindow;
		}
		if (Random.Range(0,2) == 1){
			if(VisitorCharacterManager.characterManager.custom.kitchenTable.levelRequired.Length > randomKitchenWall) {
				randomKitchenTable = randomKitchenWall;
			} else {
				randomKitchenTable = Random.Range(1,VisitorCharacterManager.characterManager.custom.kitchenTable.levelRequired.Length);
			}
		} else {
			randomKitchenTable = Random.Range(1,VisitorCharacterManager.characterManager.custom.kitchenTable.levelRequired.Length);
		}
		if (VisitorCharacterManager.characterManager.custom.kitchenTable.levelRequired[randomKitchenTable] <= VisitorLevelManager.currentLevel){
			VisitorKitchenTable.random = randomKitchenTable;
		} else if (Random.Range(0, 10) == 1) {
			VisitorKitchenTable.random = randomKitchenTable;
		}
	}
	/// <summary>
	/// Independent draws for each kitchen item, gated the same way as the other Random methods.
	/// </summary>
	void KitchenRandom () {
		randomKitchenWall = Random.Range(1,VisitorCharacterManager.characterManager.custom.kitchenWall.levelRequired.Length);
		if (VisitorCharacterManager.characterManager.custom.kitchenWall.levelRequired[randomKitchenWall] <= VisitorLevelManager.currentLevel){
			VisitorKitchenWall.random = randomKitchenWall;
		} else if (Random.Range(0, 10) == 1) {
			VisitorKitchenWall.random = randomKitchenWall;
		}
		randomKitchenFridge = Random.Range(1,VisitorCharacterManager.characterManager.custom.kitchenFridge.levelRequired.Length);
		if (VisitorCharacterManager.characterManager.custom.kitchenFridge.levelRequired[randomKitchenFridge] <= VisitorLevelManager.currentLevel){
			VisitorKitchenFridge.random = randomKitchenFridge;
		} else if (Random.Range(0, 10) == 1) {
			VisitorKitchenFridge.random = randomKitchenFridge;
		}
		randomKitchenWindow = Random.Range(1,VisitorCharacterManager.characterManager.custom.kitchenWindow.levelRequired.Length);
		if (VisitorCharacterManager.characterManager.custom.kitchenWindow.levelRequired[randomKitchenWindow] <= VisitorLevelManager.currentLevel){
			VisitorKitchenWindow.random = randomKitchenWindow;
		} else if (Random.Range(0, 10) == 1) {
			VisitorKitchenWindow.random = randomKitchenWindow;
		}
		randomKitchenTable = Random.Range(1,VisitorCharacterManager.characterManager.custom.kitchenTable.levelRequired.Length);
		if (VisitorCharacterManager.characterManager.custom.kitchenTable.levelRequired[randomKitchenTable] <= VisitorLevelManager.currentLevel){
			VisitorKitchenTable.random = randomKitchenTable;
		} else if (Random.Range(0, 10) == 1) {
			VisitorKitchenTable.random = randomKitchenTable;
		}
	}
	/// <summary>
	/// Draws once from 1 to livingSky Length - 1 and writes that single index to all 19 decor
	/// statics.
	/// </summary>
	void AllSame () {
		randomLivingSky = Random.Range(1,VisitorCharacterManager.characterManager.custom.livingSky.levelRequired.Length);
		// No level gate runs in this method, so every slot takes the drawn number regardless of
		// its own levelRequired entry.
		VisitorKitchenWall.random = randomLivingSky;
		VisitorKitchenFridge.random = randomLivingSky;
		VisitorKitchenTable.random = randomLivingSky;
		VisitorKitchenWindow.random = randomLivingSky;
		VisitorBathroomWall.random = randomLivingSky;
		VisitorBathroomTowel.random = randomLivingSky;
		VisitorBathroomMirror.random = randomLivingSky;
		VisitorBathroomGround.random = randomLivingSky;
		VisitorBathroomCarpet.random = randomLivingSky;
		VisitorLivingSky.random = randomLivingSky;
		VisitorLivingGround.random = randomLivingSky;
		VisitorLivingCarpet.random = randomLivingSky;
		VisitorLivingLeft.random = randomLivingSky;
		VisitorLivingRight.random = randomLivingSky;
		VisitorRoomBed.random = randomLivingSky;
		VisitorRoomLamp.random = randomLivingSky;
		VisitorRoomPillow.random = randomLivingSky;
		VisitorRoomShelf.random = randomLivingSky;
		VisitorRoomWall.random = randomLivingSky;
	}
	
	/// <summary>
	/// Clears the four VisitorCustom created flags before leaving the scene.
	/// </summary>
	public void Quit () {
		VisitorCustom.isVisitorBathroomCreated = false;
		VisitorCustom.isVisitorKitchenCreated = false;
		VisitorCustom.isVisitorLivingCreated = false;
		VisitorCustom.isVisitorRoomCreated =false;

		// Dropping the reference first lets UnloadUnusedAssets release the atlas, since an asset
		// still held by a live field is not unloaded.
		visitorAtlas = null;
		Resources.UnloadUnusedAssets ();
		// Loads _Main by name, which replaces the current scene and destroys this object.
		SceneManager.LoadScene("_Main");
	}
}
