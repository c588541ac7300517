/*
 * Copies the shop controls set in the inspector into static fields on Awake, so any script can
 * reach the shared price, level and purchase widgets without a reference. It also builds each
 * room's item slots the first time they are needed. Start builds the living room, and Kitchen,
 * Bathroom and Room build theirs when called. Each room method calls Create on its slots once and
 * then sets a static flag.
 */
using UnityEngine;

/// <summary>
/// Holds the shop controls every slot shares, and builds each room's items the first time the
/// room is shown.
/// </summary>
public class Custom : MonoBehaviour {

	public UISprite coinIconGO;
	public UISprite diamondIconGO;
	public static UISprite coinIcon;
	public static UISprite diamondIcon;

	public UILabel priceLabelGO;
	public UILabel itemNewLabelGO;
	public UILabel levelBoostLabelGO;
	public UILabel levelRequiredLabelGO;
	public static UILabel priceLabel;
	public static UILabel itemNewLabel;
	public static UILabel levelBoostLabel;
	public static UILabel levelRequiredLabel;

	public Animation levelBoostAnimationGO;
	public static Animation levelBoostAnimation;

	public GameObject customNoCoinGO;
	public GameObject customNoDiamondGO;
	public GameObject levelBoostMenuGO;
	public GameObject levelRequiredButtonGO;
	public GameObject offButtonGO;
	public GameObject onButtonGO;
	public GameObject purchaseButtonGO;
	public GameObject surpriseGO;
	public GameObject unlockNoDiamondGO;
	public static GameObject customNoCoin;
	public static GameObject customNoDiamond;
	public static GameObject levelBoostMenu;
	public static GameObject levelRequiredButton;
	public static GameObject offButton;
	public static GameObject onButton;
	public static GameObject purchaseButton;
	public static GameObject surprise;
	public static GameObject unlockNoDiamond;

	/// <summary>
	/// These flags are static, so a room stays marked built for every Custom instance once it has
	/// been built, and nothing in this class clears them.
	/// </summary>
	public static bool isLivingCreated;
	public static bool isKitchenCreated;
	public static bool isBathroomCreated;
	public static bool isRoomCreated;

	public DressingSkin dressingSkin;
	public DressingHat dressingHat;
	public DressingEyes dressingEyes;
	public DressingCloth dressingCloth;
	public DressingGlasses dressingGlasses;

	public LivingSky livingSky;
	public LivingGround livingGround;
	public LivingCarpet livingCarpet;
	public LivingLeft livingLeft;
	public LivingRight livingRight;

	public KitchenWall kitchenWall;
	public KitchenFridge kitchenFridge;
	public KitchenTable kitchenTable;
	public KitchenWindow kitchenWindow;

	public BathroomWall bathroomWall;
	public BathroomGround bathroomGround;
	public BathroomCarpet bathroomCarpet;
	public BathroomMirror bathroomMirror;
	public BathroomTowel bathroomTowel;

	public RoomWall roomWall;
	public RoomShelf roomShelf;
	public RoomPillow roomPillow;
	public RoomBed roomBed;
	public RoomLamp roomLamp;

	/// <summary>
	/// Other scripts should read the static copies only after this Awake has run. Before that they
	/// hold null, or whatever an earlier instance left in them.
	/// </summary>
	void Awake () {
		coinIcon = coinIconGO;
		diamondIcon = diamondIconGO;

		priceLabel = priceLabelGO;
		itemNewLabel = itemNewLabelGO;
		levelBoostLabel = levelBoostLabelGO;
		levelRequiredLabel = levelRequiredLabelGO;

		levelBoostAnimation = levelBoostAnimationGO;

		customNoCoin = customNoCoinGO;
		customNoDiamond = customNoDiamondGO;
		levelBoostMenu = levelBoostMenuGO;
		levelRequiredButton = levelRequiredButtonGO;
		offButton = offButtonGO;
		onButton = onButtonGO;
		purchaseButton = purchaseButtonGO;
		surprise = surpriseGO;
		unlockNoDiamond = unlockNoDiamondGO;
	}

	/// <summary>
	/// The game opens on the living room.
	/// </summary>
	void Start () {
		Living();
	}

	/// <summary>
	/// A second call does nothing. The flag is set only after every Create returns, so if one
	/// Create throws, the next call runs all five Create calls again, including those that already
	/// ran.
	/// </summary>
	public void Living () {
		if (!isLivingCreated) {
			livingSky.Create();
			livingGround.Create();
			livingCarpet.Create();
			livingLeft.Create();
			livingRight.Create();
			isLivingCreated = true;
		}
	}

	/// <summary>
	/// This follows the same once-only pattern as Living, over four slots instead of five.
	/// </summary>
	public void Kitchen () {
		if (!isKitchenCreated) {
			kitchenWall.Create();
			kitchenFridge.Create();
			kitchenTable.Create();
			kitchenWindow.Create();
			isKitchenCreated = true;
		}
	}

	public void Bathroom () {
		if (!isBathroomCreated) {
			bathroomWall.Create();
			bathroomGround.Create();
			bathroomCarpet.Create();
			bathroomMirror.Create();
			bathroomTowel.Create();
			isBathroomCreated = true;
		}
	}

	public void Room () {
		if (!isRoomCreated) {
			roomWall.Create();
			roomShelf.Create();
			roomPillow.Create();
			roomBed.Create();
			roomLamp.Create();
			isRoomCreated = true;
		}
	}
}
