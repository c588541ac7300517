/*
 * Shows or hides each shop slot's badge using its items' level requirements, the current level and
 * the saved seen-flags. The achievement and wheel badges each use one saved value. Start runs
 * every Init method. Each slot method passes SlotNotifs its badge, the level list of the matching
 * item list in the character's Custom, and its key prefix. Every Init method is public and sets
 * only its own badge, so one can be rerun alone and the calls may run in any order.
 */
using UnityEngine;

/// <summary>
/// The badges on the shop, achievement and wheel buttons. A slot's badge shows while one of its
/// items is reached by the current level and has not been seen in the shop yet.
/// </summary>
public class NotifsManager : MonoBehaviour {

	/// <summary>
	/// Set in Awake from the inspector's notifsGO; other scripts reach the badges through this
	/// static field.
	/// </summary>
	public static NotifsManager notifs;
	public NotifsManager notifsGO;

	public GameObject skinNotifs;
	public GameObject hatNotifs;
	public GameObject eyesNotifs;
	public GameObject clothNotifs;
	public GameObject glassesNotifs;

	public GameObject skyLivingNotifs;
	public GameObject groundLivingNotifs;
	public GameObject carpetLivingNotifs;
	public GameObject leftLivingNotifs;
	public GameObject rightLivingNotifs;

	public GameObject wallKitchenNotifs;
	public GameObject fridgeKitchenNotifs;
	public GameObject tableKitchenNotifs;
	public GameObject windowKitchenNotifs;

	public GameObject wallBathroomNotifs;
	public GameObject groundBathroomNotifs;
	public GameObject carpetBathroomNotifs;
	public GameObject mirrorBathroomNotifs;
	public GameObject towelBathroomNotifs;

	public GameObject wallRoomNotifs;
	public GameObject shelfRoomNotifs;
	public GameObject pillowRoomNotifs;
	public GameObject bedRoomNotifs;
	public GameObject lampRoomNotifs;

	public GameObject achievementNotifs;
	public GameObject wheelNotifs;

	/// <summary>
	/// Read again on each call, so the lists come from CharacterManager's current Custom.
	/// CharacterManager.characterManager must be set before any Init method runs.
	/// </summary>
	static Custom custom {
		get { return CharacterManager.characterManager.custom; }
	}

	void Awake () {
		notifs = notifsGO;
	}

	/// <summary>
	/// Also run by LevelManager at each level up.
	/// </summary>
	public void Start () {
		InitSkinNotifs();
		InitHatNotifs();
		InitEyesNotifs();
		InitClothNotifs();
		InitGlassesNotifs();

		InitSkyLivingNotifs();
		InitGroundLivingNotifs();
		InitCarpetLivingNotifs();
		InitLeftLivingNotifs();
		InitRightLivingNotifs();

		InitWallKitchenNotifs();
		InitFridgeKitchenNotifs();
		InitTableKitchenNotifs();
		InitWindowKitchenNotifs();

		InitWallBathroomNotifs();
		InitGroundBathroomNotifs();
		InitCarpetBathroomNotifs();
		InitMirrorBathroomNotifs();
		InitTowelBathroomNotifs();

		InitWallRoomNotifs();
		InitShelfRoomNotifs();
		InitPillowRoomNotifs();
		InitBedRoomNotifs();
		InitLampRoomNotifs();

		InitAchievementNotifs();
		InitWheelNotifs();
	}

	/// <summary>
	/// The key is the one the slot's Show sets to 1 once the item has been seen. Index 0 is the
	/// slot's "off" item, which browsing never reaches, so it is never new.
	/// </summary>
	void SlotNotifs (GameObject badge, int[] levelRequired, string key) {
		bool isNew = false;

		// Stops at the first item that is reached and unseen. With levelRequired {0, 1, 3, 5} at
		// level 3 and Notifs_Hat1 already 1, i = 2 needs level 3, so an unseen Notifs_Hat2 turns
		// the badge on. With both seen, i = 3 needs level 5 and the badge stays off. A list of
		// length 0 or 1 leaves it off.
		for (int i = 1; i < levelRequired.Length; i++) {
			// The key is the prefix plus the index with no separator, as in Notifs_Skin2. A key
			// that was never saved reads 0, so an item counts as unseen until Show saves it.
			if (levelRequired[i] <= LevelManager.currentLevel && PlayerPrefs.GetInt(key + i) == 0) {
				isNew = true;
				break;
			}
		}

		// This hides as well as shows, so rerunning Start after a slot's items are seen clears its
		// badge.
		NGUITools.SetActive(badge, isNew);
	}

	public void InitSkinNotifs () {
		SlotNotifs(skinNotifs, custom.dressingSkin.levelRequired, "Notifs_Skin");
	}

	public void InitHatNotifs () {
		SlotNotifs(hatNotifs, custom.dressingHat.levelRequired, "Notifs_Hat");
	}

	public void InitEyesNotifs () {
		SlotNotifs(eyesNotifs, custom.dressingEyes.levelRequired, "Notifs_Eyes");
	}

	public void InitClothNotifs () {
		SlotNotifs(clothNotifs, custom.dressingCloth.levelRequired, "Notifs_Cloth");
	}

	public void InitGlassesNotifs () {
		// The prefix is Notifs_Glass, not Notifs_Glasses, and it has to equal the prefix the
		// glasses Show saves under.
		SlotNotifs(glassesNotifs, custom.dressingGlasses.levelRequired, "Notifs_Glass");
	}

	/// <summary>
	/// The room slots put the room name before Notifs, unlike the dressing prefixes above.
	/// </summary>
	public void InitSkyLivingNotifs () {
		SlotNotifs(skyLivingNotifs, custom.livingSky.levelRequired, "Living_Notifs_Sky");
	}

	public void InitGroundLivingNotifs () {
		SlotNotifs(groundLivingNotifs, custom.livingGround.levelRequired, "Living_Notifs_Ground");
	}

	public void InitCarpetLivingNotifs () {
		SlotNotifs(carpetLivingNotifs, custom.livingCarpet.levelRequired, "Living_Notifs_Carpet");
	}

	public void InitLeftLivingNotifs () {
		SlotNotifs(leftLivingNotifs, custom.livingLeft.levelRequired, "Living_Notifs_Left");
	}

	public void InitRightLivingNotifs () {
		SlotNotifs(rightLivingNotifs, custom.livingRight.levelRequired, "Living_Notifs_Right");
	}

	public void InitWallKitchenNotifs () {
		SlotNotifs(wallKitchenNotifs, custom.kitchenWall.levelRequired, "Kitchen_Notifs_Wall");
	}

	public void InitFridgeKitchenNotifs () {
		SlotNotifs(fridgeKitchenNotifs, custom.kitchenFridge.levelRequired, "Kitchen_Notifs_Fridge");
	}

	public void InitTableKitchenNotifs () {
		SlotNotifs(tableKitchenNotifs, custom.kitchenTable.levelRequired, "Kitchen_Notifs_Table");
	}

	public void InitWindowKitchenNotifs () {
		SlotNotifs(windowKitchenNotifs, custom.kitchenWindow.levelRequired, "Kitchen_Notifs_Window");
	}

	public void InitWallBathroomNotifs () {
		SlotNotifs(wallBathroomNotifs, custom.bathroomWall.levelRequired, "Bathroom_Notifs_Wall");
	}

	public void InitGroundBathroomNotifs () {
		SlotNotifs(groundBathroomNotifs, custom.bathroomGround.levelRequired, "Bathroom_Notifs_Ground");
	}

	public void InitCarpetBathroomNotifs () {
		SlotNotifs(carpetBathroomNotifs, custom.bathroomCarpet.levelRequired, "Bathroom_Notifs_Carpet");
	}

	public void InitMirrorBathroomNotifs () {
		SlotNotifs(mirrorBathroomNotifs, custom.bathroomMirror.levelRequired, "Bathroom_Notifs_Mirror");
	}

	public void InitTowelBathroomNotifs () {
		SlotNotifs(towelBathroomNotifs, custom.bathroomTowel.levelRequired, "Bathroom_Notifs_Towel");
	}

	public void InitWallRoomNotifs () {
		SlotNotifs(wallRoomNotifs, custom.roomWall.levelRequired, "Room_Notifs_Wall");
	}

	public void InitShelfRoomNotifs () {
		SlotNotifs(shelfRoomNotifs, custom.roomShelf.levelRequired, "Room_Notifs_Shelf");
	}

	public void InitPillowRoomNotifs () {
		SlotNotifs(pillowRoomNotifs, custom.roomPillow.levelRequired, "Room_Notifs_Pillow");
	}

	public void InitBedRoomNotifs () {
		SlotNotifs(bedRoomNotifs, custom.roomBed.levelRequired, "Room_Notifs_Bed");
	}

	public void InitLampRoomNotifs () {
		SlotNotifs(lampRoomNotifs, custom.roomLamp.levelRequired, "Room_Notifs_Lamp");
	}

	public void InitAchievementNotifs () {
		// Only a saved value of exactly 1 shows this badge; a key that was never saved reads 0 and
		// hides it.
		NGUITools.SetActive(achievementNotifs, PlayerPrefs.GetInt("Achievement_Notifs") == 1);
	}

	/// <summary>
	/// WheelCount is 0 while the wheel can be spun.
	/// </summary>
	public void InitWheelNotifs () {
		// A key that was never saved reads 0, so this badge shows before any wheel count is
		// stored.
		NGUITools.SetActive(wheelNotifs, PlayerPrefs.GetInt("WheelCount") == 0);
	}
}
