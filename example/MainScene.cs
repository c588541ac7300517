/*
 * Builds the whole home scene in code: rooms, menus, labels, the pet, the shops and every manager
 * component, plus the fields that join them and the handlers their buttons run. Objects and
 * managers are made first. Buttons come last, because their handlers refer to those managers and
 * menus. A button's handler list is built from Call, which names a method as a string, and Show,
 * in the order the handlers are added. Reflection fills groups of similar fields: the slot tables
 * and market shops by field name, and the sound and badge fields by each field's own name. Markers
 * and the double-click guard are registered with Commands.Cover, so touches on the objects beneath
 * them are refused.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using ColorSwitchGame;
using UnityEngine;

/// <summary>
/// The _Main scene: the pet, its rooms, the need bars, the shops and every menu, with the values
/// and references the scene holds and the handlers its buttons run.
/// </summary>
public class MainScene : SceneBuilder
{
	/// <summary>
	/// Item tables shared by every shop slot, indexed by item 0 to 5. For example, item 3 needs
	/// level 3, costs 300 coins and 15 to unlock, and boosts the level by 2. Item 2 is the only one
	/// priced in diamonds (10), and items 4 and 5 are marked as surprises.
	/// </summary>
	static readonly int[] LevelRequired = { 0, 1, 2, 3, 5, 8 };
	static readonly int[] PriceCoin = { 0, 100, 0, 300, 500, 800 };
	static readonly int[] PriceDiamond = { 0, 0, 10, 0, 0, 0 };
	static readonly int[] PriceUnlock = { 0, 5, 10, 15, 20, 25 };
	static readonly float[] LevelBoost = { 0, 1, 0, 2, 0, 5 };
	static readonly bool[] Surprise = { false, false, false, false, true, true };
	/// <summary>
	/// A kitchen food's value, chosen by its market price tier: the cheapest tier gives 0.1 and the
	/// dearest gives 0.4.
	/// </summary>
	static readonly float[] FoodValue = { 0.1f, 0.2f, 0.4f };

	public override void Build()
	{
		// TimeCompare needs no wiring; it is only placed in the scene.
		Add<TimeCompare>("TimeCompare");

		// Screens and shared interface
		GameObject menus = Obj("Menus");
		// Entry 0 holds the need bars and entry 1 holds the buttons. The tutorial gets both, and
		// the bar animation is put on entry 0.
		GameObject[] tutoMenus = { Obj("Menu - Bars", true, menus), Obj("Menu - Buttons", true, menus) };
		UISprite fade = Add<UISprite>("Sprite - Fade");
		GameObject avoidDoubleClick = Obj("Collider - Avoid Double Click", false);
		// The guard starts hidden and is registered with no covered list. While it is shown,
		// Commands refuses every touch and prints "is covered by Collider - Avoid Double Click".
		Commands.Cover(avoidDoubleClick);
		UILabel levelLabel = Label("Label - Level", "1");
		GameObject unlockMenu = Obj("Menu - Unlock", false);
		GameObject unlockMenuDisableBuy = Obj("Button - Unlock Disabled", true, unlockMenu);
		GameObject dressingMenu = Obj("Menu - Dressing", false);
		GameObject livingDecoMenu = Obj("Menu - Living Deco", false);
		GameObject kitchenDecoMenu = Obj("Menu - Kitchen Deco", false);
		GameObject bathroomDecoMenu = Obj("Menu - Bathroom Deco", false);
		GameObject roomDecoMenu = Obj("Menu - Room Deco", false);
		GameObject marketMenu = Obj("Menu - Market", false);
		GameObject challengeMenu = Obj("Menu - Challenge", false);
		GameObject wheelMenu = Obj("Menu - Wheel", false);
		GameObject photoMenu = Obj("Menu - Photo", false);
		GameObject albumMenu = Obj("Menu - Album", false);
		GameObject optionMenu = Obj("Menu - Options", false);
		GameObject levelUpMenu = Obj("Menu - Level Up", false);
		GameObject levelBonusMenu = Obj("Menu - Level Bonus", false);
		GameObject living = Obj("Room - Living");
		GameObject kitchen = Obj("Room - Kitchen", false);
		GameObject bathroom = Obj("Room - Bathroom", false);
		GameObject room = Obj("Room - Bedroom", false);
		// Only the living room starts shown. RoomButton walks this array and shows the one room it
		// is given while hiding the other three.
		GameObject[] rooms = { living, kitchen, bathroom, room };

		Loader loader = Add<Loader>("Loader");
		loader.loaderGO = loader;
		loader.fadeGO = fade;
		loader.avoidDoubleClick = avoidDoubleClick;
		// Each currency has two displays: one in the main screen and one inside the dressing menu.
		loader.coinDisplayGO = new[] { Label("Label - Coins", "0"), Label("Label - Coins Shop", "0", dressingMenu) };
		loader.diamondDisplayGO = new[] { Label("Label - Diamonds", "0"), Label("Label - Diamonds Shop", "0", dressingMenu) };
		loader.unlockMenuDisableBuyGo = unlockMenuDisableBuy;
		loader.levelCurrentLabelGO = levelLabel;
		loader.unlockMenuLevelRequiredLabelGO = Label("Label - Unlock Level", "", unlockMenu);
		loader.unlockMenuPriceLabelGO = Label("Label - Unlock Price", "", unlockMenu);
		loader.rewardParticleGO = Add<ParticleSystem>("Particle - Reward");
		loader.levelUpParticleGO = Add<ParticleSystem>("Particle - Level Up");
		loader.tutoGame = Obj("Tuto - Game", false);
		loader.tutoAchievement = Obj("Tuto - Achievement", false);
		loader.levelUpBG = Obj("Background - Level Up", false);
		loader.menus = menus;
		// Each room background is a hidden child of its room, so it is shown only when both it and
		// the room are on.
		loader.roomBG = Obj("Background - Room", false, room);
		loader.kitchenBG = Obj("Background - Kitchen", false, kitchen);
		loader.bathroomBG = Obj("Background - Bathroom", false, bathroom);
		loader.levelUpParent = Obj("Graphics - Level Up");
		loader.dressingParent = Obj("Graphics - Dressing");
		loader.wheelParent = Obj("Graphics - Wheel");
		loader.challengeParent = Obj("Graphics - Challenge");
		loader.visitParent = Obj("Graphics - Visit");
		loader.photoParent = Obj("Graphics - Photo");
		loader.specialOfferParent = Obj("Graphics - Special Offer");
		loader.oneShotOfferParent = Obj("Graphics - One Shot Offer");
		loader.levelParent = Obj("Graphics - Level");
		loader.introParent = Obj("Graphics - Intro");
		// Three level-bonus panels (dressing, deco, market), all hidden under the level-bonus
		// menu.
		loader.levelBonus = new[] { Obj("Level Bonus - Dressing", false, levelBonusMenu), Obj("Level Bonus - Deco", false, levelBonusMenu), Obj("Level Bonus - Market", false, levelBonusMenu) };

		LevelManager levelManager = Add<LevelManager>("LevelManager");
		levelManager.levelManagerGO = levelManager;
		levelManager.levelBar = Add<UISprite>("Sprite - Level Bar");
		levelManager.levelUpMenu = levelUpMenu;

		// The pet
		GameObject character = Obj("Character");
		Animator animator = character.AddComponent<Animator>();
		SkinnedMeshRenderer skin = Add<SkinnedMeshRenderer>("Character Body", true, character);
		// The body's materials are made by name only, in the order Skin, Cloth, Dirt. The eyes
		// have a single material.
		skin.materials = new[] { new Material { name = "Skin" }, new Material { name = "Cloth" }, new Material { name = "Dirt" } };
		SkinnedMeshRenderer eyes = Add<SkinnedMeshRenderer>("Character Eyes", true, character);
		eyes.materials = new[] { new Material { name = "Eyes" } };
		GameObject hatParent = Obj("Character Hat", true, character);
		GameObject glassesParent = Obj("Character Glasses", true, character);

		CharacterManager characterManager = Add<CharacterManager>("CharacterManager");
		characterManager.characterManagerGO = characterManager;
		characterManager.characterBG = Obj("Background - Character");
		characterManager.character = character;
		characterManager.skin = skin;
		characterManager.eyes = eyes;
		characterManager.onomatopee = Obj("Sprite - Zzz", false);

		BarManager bar = Add<BarManager>("BarManager");
		characterManager.barGO = bar;
		// The falling rates of food, joy and energy stand in a 2 : 3 : 4 ratio. The two Up values
		// are the separate rates for joy and energy.
		bar.foodSpeed = 7200;
		bar.joySpeed = 10800;
		bar.energySpeed = 14400;
		bar.joyUp_Speed = 600;
		bar.energyUp_Speed = 3600;
		// Every bar sprite and label is a child of tutoMenus[0], so hiding that menu hides all of
		// them at once.
		bar.foodGo = Add<UISprite>("Sprite - Food Bar", true, tutoMenus[0]);
		bar.joyGo = Add<UISprite>("Sprite - Joy Bar", true, tutoMenus[0]);
		bar.lifeGo = Add<UISprite>("Sprite - Life Bar", true, tutoMenus[0]);
		bar.energyGo = Add<UISprite>("Sprite - Energy Bar", true, tutoMenus[0]);
		bar.foodLabelGo = Label("Label - Food", "100 %", tutoMenus[0]);
		bar.joyLabelGo = Label("Label - Joy", "100 %", tutoMenus[0]);
		bar.lifeLabelGo = Label("Label - Life", "100 %", tutoMenus[0]);
		bar.energyLabelGo = Label("Label - Energy", "100 %", tutoMenus[0]);
		bar.foodPercentGo = Add<UISprite>("Sprite - Food Percent", true, tutoMenus[0]);
		bar.joyPercentGo = Add<UISprite>("Sprite - Joy Percent", true, tutoMenus[0]);
		bar.lifePercentGo = Add<UISprite>("Sprite - Life Percent", true, tutoMenus[0]);
		bar.energyPercentGo = Add<UISprite>("Sprite - Energy Percent", true, tutoMenus[0]);

		string[] touches = { "Head", "Hip", "FootLeft", "FootRight", "Caresse" };
		// The order here matters: touchColliders[0] to [4] are Head, Hip, FootLeft, FootRight and
		// Caresse, and the Touch calls near the end of Build rely on those indexes.
		Collider[] touchColliders = Array.ConvertAll(touches, t => Add<Collider>("Collider - " + t, true, character));
		AnimationManager animationManager = Add<AnimationManager>("AnimationManager");
		animationManager.animationManagerGO = animationManager;
		animationManager.clip = animator;
		animationManager.placement = character.AddComponent<Animation>();
		animationManager.intro = Anim("Animation - Intro", true);
		// The intro clip is given a length of 3.
		animationManager.intro["Intro"].length = 3;
		animationManager.fat = skin;
		// The five pet touch colliders are handed over as the set the animation manager turns on
		// and off.
		animationManager.enableAnimation = touchColliders;
		animationManager.foodContainer = Add<Collider>("Collider - Food Container", true, character);
		// The mouth collider starts off. Commands refuses touches and contacts on it with "has its
		// collider off" until something turns it on. The TriggerFood added below sits on this same
		// object.
		animationManager.foodContainer.enabled = false;

		Sound sound = Add<Sound>("Sound");
		sound.soundGO = sound;
		sound.vacuum = Add<AudioSource>("Sound - Vacuum");
		sound.vacuum.clip = Clip("vacuum");
		sound.shower = Add<AudioSource>("Sound - Shower");
		sound.shower.clip = Clip("shower");
		// This runs after vacuum and shower are set, and FillClips fills only null fields. So
		// those two keep their objects named Sound - Vacuum and Sound - Shower rather than the
		// Sound - vacuum form that FillClips would make.
		FillClips(sound);
		// The bubble sounds are a set of three clips rather than a single field, so this line
		// fills them.
		sound.bubble = Clips("Bubble1", "Bubble2", "Bubble3");
		VoiceManager voice = Add<VoiceManager>("VoiceManager");
		voice.voiceGO = voice;
		FillClips(voice);

		// Bath
		TriggerBubbleBath[] bubbles = new TriggerBubbleBath[24];
		// Twenty-four bath bubbles, each with a sprite, an animation and a collider. DirtManager
		// receives them in this order as bubbleGO.
		for (int i = 0; i < bubbles.Length; i++)
		{
			bubbles[i] = Add<TriggerBubbleBath>("Bubble " + (i + 1), true, bathroom);
			bubbles[i].bubble = bubbles[i].gameObject.AddComponent<UISprite>();
			bubbles[i].bubbleAnimation = bubbles[i].gameObject.AddComponent<Animation>();
			bubbles[i].gameObject.AddComponent<Collider>();
		}
		DirtManager dirt = Add<DirtManager>("DirtManager");
		dirt.bubbleGO = bubbles;
		TriggerSponge sponge = Add<TriggerSponge>("Collider - Sponge", true, bathroom);
		sponge.dirt = dirt;
		// The sponge needs its own collider for contacts. It is also a press and release zone,
		// wired near the end of Build.
		sponge.gameObject.AddComponent<Collider>();
		TriggerShower shower = Add<TriggerShower>("Button - Shower", true, bathroom);
		shower.showerParticle = Add<ParticleSystem>("Particle - Shower", true, bathroom);
		shower.showerParticle.gameObject.AddComponent<Collider>();
		shower.showerCollider = Add<Collider>("Collider - Shower", true, bathroom);
		// The shower's collider starts off, like the mouth's, so contacts with it are refused
		// until it is turned on.
		shower.showerCollider.enabled = false;

		// Teeth
		GameObject teethMenu = Obj("Menu - Teeth", false, bathroom);
		Teeth teeth = Add<Teeth>("Teeth");
		teeth.dirtGO = new GameObject[6];
		// All six dirt sprites share the name Sprite - Dirt. Commands.Find reaches the later ones
		// as Sprite - Dirt#2 to #6, in the order EngineLoop.Objects lists them.
		for (int i = 0; i < teeth.dirtGO.Length; i++)
		{
			teeth.dirtGO[i] = Obj("Sprite - Dirt", false, teethMenu);
			teeth.dirtGO[i].AddComponent<Animation>();
			teeth.dirtGO[i].AddComponent<Collider>();
		}
		// Eight brushing bubbles under the teeth menu. No field here keeps them.
		for (int i = 0; i < 8; i++)
		{
			TriggerBubbleTeeth bubble = Add<TriggerBubbleTeeth>("Bubble Teeth " + (i + 1), true, teethMenu);
			bubble.bubble = bubble.gameObject.AddComponent<UISprite>();
			bubble.bubbleAnimation = bubble.gameObject.AddComponent<Animation>();
		}
		TriggerTools brush = Add<TriggerTools>("Tool - Brosse", true, teethMenu);
		brush.verreItem = Add<UISprite>("Sprite - Verre Brosse", true, teethMenu);
		// Each tool's item starts hidden. The brush item carries its own collider child; the
		// vacuum item carries TriggerWash.
		brush.item = Obj("Item - Brosse", false, teethMenu);
		Add<Collider>("Collider - Brosse", true, brush.item);
		TriggerTools vacuum = Add<TriggerTools>("Tool - Aspirateur", true, teethMenu);
		vacuum.verreItem = Add<UISprite>("Sprite - Verre Aspirateur", true, teethMenu);
		vacuum.item = Obj("Item - Aspirateur", false, teethMenu);
		vacuum.item.AddComponent<TriggerWash>();

		// Sleep and potions
		Lamp lamp = Add<Lamp>("Lamp", true, room);
		// The lamp light and the potion menu both start hidden inside the bedroom.
		lamp.lamp = Obj("Sprite - Lamp Light", false, room);
		lamp.potionVideoAnimation = Anim("Menu - Potion", false, room);

		// Food market
		Market market = Add<Market>("Market", true, marketMenu);
		market.noCoin1GO = Obj("Market - No Coin 1", false, marketMenu);
		market.noCoin2GO = Obj("Market - No Coin 2", false, marketMenu);
		market.noCoin3GO = Obj("Market - No Coin 3", false, marketMenu);
		market.noDiamonds1GO = Obj("Market - No Diamonds 1", false, marketMenu);
		market.noDiamonds2GO = Obj("Market - No Diamonds 2", false, marketMenu);
		market.noDiamonds3GO = Obj("Market - No Diamonds 3", false, marketMenu);
		// The level each market needs, in the order of the markets array below: Fruit and
		// Vegetable need 0, Potion needs 1, and Special needs 6.
		market.marketLevelRequiredGO = new[] { 0, 0, 2, 3, 4, 5, 6, 1 };
		market.lockMenu = new[] { Obj("Menu - Market Lock", false, marketMenu) };
		market.lockMenuLevelRequired = Label("Label - Market Lock Level", "", market.lockMenu[0]);
		market.newMarketUnlock = Obj("Sprite - New Market", false, marketMenu);
		string[] markets = { "Fruit", "Vegetable", "Drink", "Candy", "Dessert", "FastFood", "Special", "Potion" };
		// The price rows line up with markets; each row holds the three tier prices, cheapest
		// first, shown on the shop's price labels.
		int[][] marketPrices = { new[] { 5, 10, 20 }, new[] { 5, 10, 20 }, new[] { 10, 20, 40 }, new[] { 10, 20, 40 }, new[] { 15, 30, 60 }, new[] { 15, 30, 60 }, new[] { 2, 4, 8 }, new[] { 1, 2, 5 } };
		market.market = new GameObject[markets.Length];
		// Six lists, one for each marker in the markers array below: indexes 0 to 2 are the coin
		// markers and 3 to 5 are the diamond markers.
		List<GameObject>[] dearer = Array.ConvertAll(new int[6], i => new List<GameObject>());
		TriggerFood mouth = animationManager.foodContainer.gameObject.AddComponent<TriggerFood>();
		List<string> foods = new List<string>();
		List<float> foodValues = new List<float>();
		for (int m = 0; m < markets.Length; m++)
		{
			// Only the first market, Fruit, starts shown; Next and Previous switch between them.
			market.market[m] = Obj("Market - " + markets[m], m == 0, marketMenu);
			// The shop type is found by name in the Game assembly, as Market followed by the
			// market's name, e.g. MarketFruit.
			Component shop = market.market[m].AddComponent(Type.GetType("Market" + markets[m] + ", Game"));
			for (int p = 0; p < 3; p++)
				Set(shop, "price" + (p + 1), Label("Label - " + markets[m] + " Price " + (p + 1), marketPrices[m][p].ToString(), market.market[m]));
			// This fills the Market field for the shop (marketFruit and so on). The Market button
			// later calls Init on market.marketFruit, so that button must be built after this
			// loop.
			Set(market, "market" + markets[m], shop);
			// Every public method whose name starts with Buy becomes a button, in the order
			// GetMethods returns them.
			MethodInfo[] buys = Array.FindAll(shop.GetType().GetMethods(), b => b.Name.StartsWith("Buy"));
			for (int b = 0; b < buys.Length; b++)
			{
				GameObject button = Button("Button - " + buys[b].Name, Call(shop, buys[b].Name)).gameObject;
				button.transform.SetParent(market.market[m].transform);
				// The buy buttons go by price tier, the dearest last; a tier's marker (coins, or diamonds
				// for potions) covers it and the dearer ones.
				int tier = b * 3 / buys.Length;
				// A tier-2 button joins lists 0, 1 and 2, so the first coin marker covers every
				// tier and the third covers only the dearest. Market 7 is Potion, which uses lists
				// 3 to 5. The coin lists collect buttons from all seven other markets.
				for (int covered = 0; covered <= tier; covered++) dearer[(m == 7 ? 3 : 0) + covered].Add(button);
				// A kitchen food named after its saved count, valued by its tier; potions are not eaten here.
				if (m == 7) continue;
				// The food's name is the method name without its three-letter Buy prefix.
				string food = buys[b].Name.Substring(3);
				foodValues.Add(FoodValue[tier]);
				// foods and foodValues grow together, so entry i of one matches entry i of the
				// other when they are handed to the mouth.
				foods.Add(food);
				// The kitchen food object carries exactly the food's name, so Commands can address
				// it by that name.
				Add<DragEat>(food, true, kitchen).gameObject.AddComponent<Collider>();
			}
		}
		GameObject[] markers = { market.noCoin1GO, market.noCoin2GO, market.noCoin3GO, market.noDiamonds1GO, market.noDiamonds2GO, market.noDiamonds3GO };
		// Each marker covers only its own list. While a marker is shown, touches on those buttons
		// are refused as covered.
		for (int i = 0; i < markers.Length; i++) Commands.Cover(markers[i], dearer[i].ToArray());
		mouth.foods = foods.ToArray();
		mouth.values = foodValues.ToArray();

		// Dressing and decoration shops
		Custom custom = Add<Custom>("Custom");
		characterManager.custom = custom;
		custom.coinIconGO = Add<UISprite>("Sprite - Coin Icon");
		custom.diamondIconGO = Add<UISprite>("Sprite - Diamond Icon");
		custom.customNoCoinGO = Obj("Sprite - No Coin", false);
		custom.customNoDiamondGO = Obj("Sprite - No Diamond", false);
		custom.itemNewLabelGO = Label("Label - New Item", "New");
		custom.levelBoostAnimationGO = Anim("Menu - Level Boost Animation");
		custom.levelBoostLabelGO = Label("Label - Level Boost");
		custom.levelBoostMenuGO = Obj("Menu - Level Boost", false);
		custom.levelRequiredButtonGO = Obj("Button - Level Required", false);
		custom.levelRequiredLabelGO = Label("Label - Level Required");
		custom.offButtonGO = Obj("Button - Off", false);
		custom.onButtonGO = Obj("Button - On", false);
		custom.priceLabelGO = Label("Label - Price");
		custom.purchaseButtonGO = Obj("Button - Purchase", false);
		custom.surpriseGO = Obj("Sprite - Surprise", false);
		// The no-diamond sign for unlocking sits inside the unlock menu, not in the shop.
		custom.unlockNoDiamondGO = Obj("Sprite - Unlock No Diamond", false, unlockMenu);
		// Skin, eyes and cloth get no parent object. Hat and glasses use the character's
		// attachment objects, and each deco slot uses its room. The last argument names the Loader
		// field that receives the slot's Next button.
		custom.dressingSkin = Slot<DressingSkin>("Skin", dressingMenu, null, loader, "skinSelect");
		custom.dressingHat = Slot<DressingHat>("Hat", dressingMenu, hatParent, loader, "hatSelect");
		custom.dressingEyes = Slot<DressingEyes>("Eyes", dressingMenu, null, loader, "eyesSelect");
		custom.dressingCloth = Slot<DressingCloth>("Cloth", dressingMenu, null, loader, "clothSelect");
		custom.dressingGlasses = Slot<DressingGlasses>("Glasses", dressingMenu, glassesParent, loader, "glassesSelect");
		custom.livingSky = Slot<LivingSky>("Sky", livingDecoMenu, living, loader, "livingSkySelect");
		custom.livingGround = Slot<LivingGround>("Living Ground", livingDecoMenu, living, loader, "livingGroundSelect");
		custom.livingCarpet = Slot<LivingCarpet>("Living Carpet", livingDecoMenu, living, loader, "livingCarpetSelect");
		custom.livingLeft = Slot<LivingLeft>("Left", livingDecoMenu, living, loader, "livingLeftSelect");
		custom.livingRight = Slot<LivingRight>("Right", livingDecoMenu, living, loader, "livingRightSelect");
		custom.kitchenWall = Slot<KitchenWall>("Kitchen Wall", kitchenDecoMenu, kitchen, loader, "kitchenWallSelect");
		custom.kitchenFridge = Slot<KitchenFridge>("Fridge", kitchenDecoMenu, kitchen, loader, "kitchenFridgeSelect");
		custom.kitchenTable = Slot<KitchenTable>("Table", kitchenDecoMenu, kitchen, loader, "kitchenTableSelect");
		custom.kitchenWindow = Slot<KitchenWindow>("Window", kitchenDecoMenu, kitchen, loader, "kitchenWindowSelect");
		custom.bathroomWall = Slot<BathroomWall>("Bathroom Wall", bathroomDecoMenu, bathroom, loader, "bathroomWallSelect");
		custom.bathroomGround = Slot<BathroomGround>("Bathroom Ground", bathroomDecoMenu, bathroom, loader, "bathroomGroundSelect");
		custom.bathroomCarpet = Slot<BathroomCarpet>("Bathroom Carpet", bathroomDecoMenu, bathroom, loader, "bathroomCarpetSelect");
		custom.bathroomMirror = Slot<BathroomMirror>("Mirror", bathroomDecoMenu, bathroom, loader, "bathroomMirrorSelect");
		custom.bathroomTowel = Slot<BathroomTowel>("Towel", bathroomDecoMenu, bathroom, loader, "bathroomTowelSelect");
		custom.roomWall = Slot<RoomWall>("Room Wall", roomDecoMenu, room, loader, "roomWallSelect");
		custom.roomShelf = Slot<RoomShelf>("Shelf", roomDecoMenu, room, loader, "roomShelfSelect");
		custom.roomPillow = Slot<RoomPillow>("Pillow", roomDecoMenu, room, loader, "roomPillowSelect");
		custom.roomBed = Slot<RoomBed>("Bed", roomDecoMenu, room, loader, "roomBedSelect");
		custom.roomLamp = Slot<RoomLamp>("Room Lamp", roomDecoMenu, room, loader, "roomLampSelect");

		NotifsManager notifs = Add<NotifsManager>("NotifsManager");
		notifs.notifsGO = notifs;
		// Every public GameObject field of NotifsManager gets a hidden object named Badge -
		// followed by the field name. notifsGO is not a GameObject field, so it keeps the
		// reference set just above.
		FillObjects(notifs, "Badge - ");

		// Daily bonus, offers, challenge, wheel, options, rate, photo, album
		BonusManager bonus = Add<BonusManager>("BonusManager");
		bonus.bonusMenu = Obj("Menu - Bonus", false);
		// The bonus animation sits on the bonus menu object itself.
		bonus.bonusAnimation = bonus.bonusMenu.AddComponent<Animation>();
		bonus.rewardAnimation = Anim("Menu - Video Diamond");
		bonus.specialOfferAnimation = Anim("Menu - Special Offer");
		bonus.oneShotOfferAnimation = Anim("Menu - One Shot Offer");
		bonus.coins = Obj("Sprite - Bonus Coins", false, bonus.bonusMenu);
		bonus.diamonds = Obj("Sprite - Bonus Diamonds", false, bonus.bonusMenu);
		bonus.bonus = Label("Label - Bonus", "", bonus.bonusMenu);
		bonus.offerTimer = Label("Label - Offer Timer", "", bonus.specialOfferAnimation.gameObject);
		bonus.specialOfferVignette = Obj("Button - Special Offer Vignette", false);
		bonus.offerTimerAlwaysVisible = Label("Label - Offer Timer Vignette", "", bonus.specialOfferVignette);
		bonus.bonusTommorowMenu = Obj("Menu - Bonus Tomorrow", true, bonus.bonusMenu);
		bonus.coinsTommorow = Obj("Sprite - Tomorrow Coins", false, bonus.bonusTommorowMenu);
		bonus.diamondsTommorow = Obj("Sprite - Tomorrow Diamonds", false, bonus.bonusTommorowMenu);
		bonus.bonusTommorowLabel = Label("Label - Bonus Tomorrow", "", bonus.bonusTommorowMenu);
		// Seven entries each. Where the coin entry is 0, the diamond entry gives the reward: index
		// 2 gives 5 diamonds and index 5 gives 10.
		bonus.coinsBonus = new[] { 50, 100, 0, 150, 200, 0, 300 };
		bonus.diamondsBonus = new[] { 0, 0, 5, 0, 0, 10, 0 };

		ChallengeManager challenge = Add<ChallengeManager>("ChallengeManager");
		// The eight game icons are hidden children of the challenge menu. They line up with reward
		// and scoreToReach below; e.g. Math needs 10 for a reward of 5, and Orbit needs 10 for 20.
		challenge.icone = Array.ConvertAll(new[] { "Math", "Candy", "Stacker", "Runner", "Rocket", "Ninja", "Jump", "Orbit" }, g => Obj(g, false, challengeMenu));
		challenge.challengeDone = Obj("Menu - Challenge Done", true, challengeMenu);
		challenge.reward = new[] { 5, 5, 10, 10, 15, 15, 20, 20 };
		challenge.scoreToReach = new[] { 10, 20, 15, 30, 25, 20, 15, 10 };
		challenge.wait = Obj("Menu - Challenge Wait", false, challengeMenu);
		challenge.challengeDoneLabel = Label("Label - Challenge Reward Won", "", challengeMenu);
		challenge.rewardLabel = Label("Label - Challenge Reward", "", challengeMenu);
		challenge.scoreToReachLabel = Label("Label - Challenge Score", "", challengeMenu);
		challenge.challengeTimer = Label("Label - Challenge Timer", "", challengeMenu);
		challenge.rewardAnimation = Anim("Menu - Challenge Reward", false, challengeMenu);

		Wheel wheel = Add<Wheel>("Wheel");
		wheel.wheel = wheel.transform;
		// The wheel's transform is its own, and it gets a Rigidbody2D.
		wheel.wheelRB = wheel.gameObject.AddComponent<Rigidbody2D>();
		wheel.reward = Obj("Wheel Reward", true, wheelMenu).transform;
		wheel.backMenu = Obj("Button - Wheel Back", true, wheelMenu);
		wheel.winAnimation = Anim("Animation - Wheel Win", true, wheelMenu);
		wheel.itemAnimation = Anim("Animation - Wheel Item", true, wheelMenu);
		wheel.priceMenu = Obj("Menu - Wheel Spin", true, wheelMenu);
		wheel.timerMenu = Obj("Menu - Wheel Timer", false, wheelMenu);
		wheel.wheelTimer = Label("Label - Wheel Timer", "", wheel.timerMenu);
		TriggerWheel pointer = Add<TriggerWheel>("Wheel Pointer", true, wheelMenu);
		pointer.wheel = wheel;
		string[] prizes = { "Diamonds x2", "Diamonds x10", "Sticker x1", "Coins x50", "Potion Energy x5" };
		// The pointer's rewards are hidden Prize - objects, in the same order as prizes.
		pointer.reward = Array.ConvertAll(prizes, p => Obj("Prize - " + p, false, wheelMenu));
		// Each prize also gets a Collider2D object named exactly as the prize. For example, "enter
		// Wheel Pointer with Coins x50" reaches the pointer as OnTriggerEnter2D with that
		// Collider2D, since the pointer has no collider that could be off.
		foreach (string prize in prizes) Add<Collider2D>(prize, true, wheelMenu);

		OptionManager option = Add<OptionManager>("OptionManager");
		option.notificationButton = Add<UIToggle>("Toggle - Notification", true, optionMenu);
		// The sound toggles are stored in the order off, then on.
		option.soundButton = new[] { Add<UIToggle>("Toggle - Sound Off", true, optionMenu), Add<UIToggle>("Toggle - Sound On", true, optionMenu) };

		RateManager rate = Add<RateManager>("RateManager");
		rate.rateGO = Anim("Menu - Rate");

		PhotoManager photo = Add<PhotoManager>("PhotoManager", true, photoMenu);
		photo.username = Label("Label - User Name", "", photoMenu);
		photo.photo = Add<UITexture>("Texture - Photo", true, photoMenu);
		photo.menu = Obj("Menu - Photo Buttons", true, photoMenu);
		photo.border = Obj("Sprite - Photo Border", false, photoMenu);
		photo.menuPhoto = Obj("Menu - Photo Taken", false, photoMenu);
		photo.reward = Obj("Button - Share Reward", true, photoMenu);

		Album album = Add<Album>("Album");
		album.stickersGO = album;
		album.progressLabel = Label("Label - Stickers", "", albumMenu);

		Add<IDManager>("IDManager");

		// Tutorial
		TutoManager tuto = Add<TutoManager>("TutoManager");
		tuto.tutoGO = tuto;
		// The tutorial's bar animation is put on the bars menu, the same object that holds every
		// need bar.
		tuto.bars = tutoMenus[0].AddComponent<Animation>();
		tuto.intro = Obj("Menu - Intro", false);
		tuto.menus = tutoMenus;
		tuto.living = living;
		tuto.kitchen = kitchen;
		tuto.bathroom = bathroom;
		tuto.room = room;
		tuto.skip = Obj("Button - Skip", false);
		tuto.arrowKitchen = Obj("Arrow - Kitchen", false);
		tuto.arrowFood = Obj("Arrow - Food", false, kitchen);
		tuto.arrowBathroom = Obj("Arrow - Bathroom", false);
		tuto.arrowSponge = Obj("Arrow - Sponge", false, bathroom);
		tuto.arrowShower = Obj("Arrow - Shower", false, bathroom);
		tuto.arrowRoom = Obj("Arrow - Room", false);
		tuto.arrowLamp = Obj("Arrow - Lamp", false, room);
		tuto.bonus = bonus;

		// What the scene's buttons and touch zones run
		loader.living = RoomButton("Button - Living", loader, rooms, living, Call(animationManager, "Living"), Call(custom, "Living"), Call(characterManager, "PetSleepHide"), Call(dirt, "Bubble"));
		loader.kitchen = RoomButton("Button - Kitchen", loader, rooms, kitchen, Call(animationManager, "Kitchen"), Call(custom, "Kitchen"), Call(characterManager, "PetSleepHide"), Call(dirt, "Bubble"), Call(tuto, "HideArrowKitchen"));
		loader.bathroom = RoomButton("Button - Bathroom", loader, rooms, bathroom, Call(animationManager, "Bathroom"), Call(custom, "Bathroom"), Call(characterManager, "PetSleepHide"), Call(tuto, "HideArrowBathroom"));
		loader.bedroom = RoomButton("Button - Bedroom", loader, rooms, room, Call(animationManager, "Room"), Call(custom, "Room"), Call(lamp, "LampOnOff"), Call(lamp, "CheckEnergy"), Call(characterManager, "PetSleepShow"), Call(dirt, "Bubble"), Call(tuto, "HideArrowRoom"));

		// ColliderEnable runs before the dressing menu is shown, then the pet and bars are woken
		// before the dressing animation, and the skin slot opens first.
		loader.dressingButton = Button("Button - Dressing", Call(loader, "ColliderEnable"), Call(loader, "DressingGraphics"), Show(dressingMenu, true), Call(characterManager, "AwakeIfSleep"), Call(bar, "AwakeIfSleep"), Call(animationManager, "Dressing"), Call(custom.dressingSkin, "Init"));
		// Closing the dressing menu runs Init again on all five dressing slots, not only the one
		// that was open.
		Button("Button - Dressing Close", Show(dressingMenu, false), Call(loader, "DressingGraphicsDestroy"), Call(animationManager, "DressingExit"), Call(animationManager, "Living"), Inits(custom.dressingSkin, custom.dressingHat, custom.dressingEyes, custom.dressingCloth, custom.dressingGlasses)).transform.SetParent(dressingMenu.transform);
		loader.livingDecoButton = Button("Button - Living Deco", Show(livingDecoMenu, true), Call(custom.livingSky, "Init"));
		loader.kitchenDecoButton = Button("Button - Kitchen Deco", Show(kitchenDecoMenu, true), Call(custom.kitchenWall, "Init"));
		loader.bathroomDecoButton = Button("Button - Bathroom Deco", Show(bathroomDecoMenu, true), Call(custom.bathroomWall, "Init"));
		loader.roomDecoButton = Button("Button - Room Deco", Show(roomDecoMenu, true), Call(custom.roomWall, "Init"));
		Button("Button - Living Deco Close", Show(livingDecoMenu, false), Inits(custom.livingSky, custom.livingGround, custom.livingCarpet, custom.livingLeft, custom.livingRight)).transform.SetParent(livingDecoMenu.transform);
		Button("Button - Kitchen Deco Close", Show(kitchenDecoMenu, false), Inits(custom.kitchenWall, custom.kitchenFridge, custom.kitchenTable, custom.kitchenWindow)).transform.SetParent(kitchenDecoMenu.transform);
		Button("Button - Bathroom Deco Close", Show(bathroomDecoMenu, false), Inits(custom.bathroomWall, custom.bathroomGround, custom.bathroomCarpet, custom.bathroomMirror, custom.bathroomTowel)).transform.SetParent(bathroomDecoMenu.transform);
		Button("Button - Room Deco Close", Show(roomDecoMenu, false), Inits(custom.roomWall, custom.roomShelf, custom.roomPillow, custom.roomBed, custom.roomLamp)).transform.SetParent(roomDecoMenu.transform);
		// The Market button opens on the Fruit shop through the marketFruit field filled by
		// reflection in the market loop.
		loader.marketButton = Button("Button - Market", Show(marketMenu, true), Call(market, "Init"), Call(market.marketFruit, "Init"));
		Button("Button - Market Close", Show(marketMenu, false)).transform.SetParent(marketMenu.transform);
		// The Next button is kept on the Loader as marketSelect; Previous is not kept.
		loader.marketSelect = Button("Button - Market Next", Call(market, "Next"));
		loader.marketSelect.transform.SetParent(marketMenu.transform);
		Button("Button - Market Previous", Call(market, "Previous")).transform.SetParent(marketMenu.transform);
		// Opening the unlock menu also hides its disabled-buy button.
		Button("Button - Level Required Open", Show(unlockMenu, true), Show(unlockMenuDisableBuy, false));
		Button("Button - Unlock Close", Call(loader, "CloseUnlockMenu"), Show(unlockMenu, false)).transform.SetParent(unlockMenu.transform);

		// The level-up screen's bonus buttons name the select method the Open method calls.
		foreach (string slot in new[] { "Skin", "Hat", "Eyes", "Cloth", "Glasses" }) LevelBonusButton(slot, levelUpMenu, loader, "DressingOpen");
		foreach (string slot in new[] { "LivingSky", "LivingGround", "LivingCarpet", "LivingLeft", "LivingRight" }) LevelBonusButton(slot, levelUpMenu, loader, "DecoLivingOpen");
		foreach (string slot in new[] { "KitchenWall", "KitchenFridge", "KitchenTable", "KitchenWindow" }) LevelBonusButton(slot, levelUpMenu, loader, "DecoKitchenOpen");
		foreach (string slot in new[] { "BathroomWall", "BathroomGround", "BathroomCarpet", "BathroomMirror", "BathroomTowel" }) LevelBonusButton(slot, levelUpMenu, loader, "DecoBathroomOpen");
		foreach (string slot in new[] { "RoomWall", "RoomShelf", "RoomPillow", "RoomBed", "RoomLamp" }) LevelBonusButton(slot, levelUpMenu, loader, "DecoRoomOpen");
		// The market bonus follows the same rule: its select name is MarketSelect, read by
		// MarketOpen.
		LevelBonusButton("Market", levelUpMenu, loader, "MarketOpen");
		Button("Button - Level Up Close", Call(levelManager, "LevelUpClose")).transform.SetParent(levelUpMenu.transform);

		// The lamp button puts the bars to sleep before the animation and lamp handlers run.
		Button("Button - Lamp", Call(bar, "Sleep"), Call(animationManager, "SleepAnimation"), Call(lamp, "LampOnOff"), Call(lamp, "CheckEnergy")).transform.SetParent(room.transform);
		Button("Button - Eat Potion", Call(lamp, "EatPotions")).transform.SetParent(lamp.potionVideoAnimation.transform);
		// The game button runs only the too-tired check.
		Button("Button - Game", Call(bar, "TooTiredToPLay"));
		Touch(touchColliders[0], Call(animationManager, "Head"), null);
		Touch(touchColliders[1], Call(animationManager, "Hip"), null);
		Touch(touchColliders[2], Call(animationManager, "FootLeft"), null);
		Touch(touchColliders[3], Call(animationManager, "FootRight"), null);
		// Only the Caresse zone has a release handler; the other four pet zones react only on
		// press.
		Touch(touchColliders[4], Call(animationManager, "CaresseEnter"), Call(animationManager, "CaresseExit"));
		foreach (string look in new[] { "UpLeft", "Up", "UpRight", "Left", "Right", "DownLeft", "Down", "DownRight" })
			Touch(Add<Collider>("Zone - Look " + look, true, character), Call(animationManager, "LookAt" + look), Call(animationManager, "LookAtExit"));
		Touch(sponge, Call(animationManager, "ShowerSpongeEnter"), Call(animationManager, "ShowerSpongeExit"));
		// The shower zone acts only on release.
		Touch(shower, null, Call(animationManager, "ShowerExit"));
		Button("Button - Teeth", Show(teethMenu, true), Call(animationManager, "BathTeeth"), Call(animationManager, "TeethBrush")).transform.SetParent(bathroom.transform);
		Button("Button - Teeth Close", Show(teethMenu, false), Call(teeth, "teethExit"), Call(animationManager, "TeethBrushExit"), Call(animationManager, "Bathroom")).transform.SetParent(teethMenu.transform);
		for (int stage = 1; stage <= 5; stage++)
			Button("Event - Tall0" + stage, Call(animationManager, "Tall0" + stage)).transform.SetParent(character.transform);

		Button("Button - Bonus Close", Show(bonus.bonusMenu, false)).transform.SetParent(bonus.bonusMenu.transform);
		Button("Button - Special Offer Close", Call(loader, "SpecialOfferGraphicsDestroy"), Show(bonus.specialOfferAnimation.gameObject, false)).transform.SetParent(bonus.specialOfferAnimation.gameObject.transform);
		Button("Button - One Shot Offer Never", Call(bonus, "Never"), Call(loader, "OneShotOfferGraphicsDestroy"), Show(bonus.oneShotOfferAnimation.gameObject, false)).transform.SetParent(bonus.oneShotOfferAnimation.gameObject.transform);
		Button("Button - Challenge", Call(loader, "ChallengeGraphics"), Show(challengeMenu, true));
		Button("Button - Challenge Close", Call(loader, "ChallengeGraphicsDestroy"), Show(challengeMenu, false)).transform.SetParent(challengeMenu.transform);
		Button("Button - Get Reward", Call(challenge, "GetReward")).transform.SetParent(challengeMenu.transform);
		Button("Button - Achievements", Call(challenge, "Reussites")).transform.SetParent(challengeMenu.transform);
		Button("Button - Wheel", Call(loader, "WheelGraphics"), Show(wheelMenu, true));
		// The wheel's close button sits under its back menu, so it can be touched only while that
		// menu is shown.
		Button("Button - Wheel Close", Call(loader, "WheelGraphicsDestroy"), Show(wheelMenu, false)).transform.SetParent(wheel.backMenu.transform);
		Button("Button - Spin", Call(wheel, "Spin")).transform.SetParent(wheel.priceMenu.transform);
		Button("Button - Options", Show(optionMenu, true));
		Button("Button - Options Close", Show(optionMenu, false)).transform.SetParent(optionMenu.transform);
		Button("Button - Notification", Call(option, "Notification")).transform.SetParent(optionMenu.transform);
		Button("Button - Mute", Call(option, "MuteSound")).transform.SetParent(optionMenu.transform);
		Button("Button - Policy", Call(option, "Policy")).transform.SetParent(optionMenu.transform);
		Button("Button - Facebook", Call(option, "Facebook")).transform.SetParent(optionMenu.transform);
		Button("Button - Rate", Call(rate, "Rate")).transform.SetParent(optionMenu.transform);
		// Each rate answer runs its handler first and then hides the rate menu.
		Button("Button - Rate Bad", Call(rate, "RateBad"), Show(rate.rateGO.gameObject, false)).transform.SetParent(rate.rateGO.gameObject.transform);
		Button("Button - Rate Good", Call(rate, "RateGood"), Show(rate.rateGO.gameObject, false)).transform.SetParent(rate.rateGO.gameObject.transform);
		Button("Button - Rate No", Call(rate, "RateNo"), Show(rate.rateGO.gameObject, false)).transform.SetParent(rate.rateGO.gameObject.transform);
		Button("Button - Rate Later", Call(rate, "RateLater"), Show(rate.rateGO.gameObject, false)).transform.SetParent(rate.rateGO.gameObject.transform);
		Button("Button - Photo", Call(loader, "PhotoGraphics"), Show(photoMenu, true));
		Button("Button - Photo Close", Call(loader, "PhotoRelease"), Call(loader, "PhotoGraphicsDestroy"), Show(photoMenu, false)).transform.SetParent(photoMenu.transform);
		Button("Button - Screenshot", Call(photo, "Screehshot")).transform.SetParent(photo.menu.transform);
		Button("Button - Share", Call(photo, "Share")).transform.SetParent(photo.menuPhoto.transform);
		// The share reward object gets its click handler directly, with no new button object.
		photo.reward.AddComponent<UIButton>().onClick.Add(Call(photo, "ShareReward"));
		Button("Button - Album", Call(loader, "AlbumGraphics"), Show(albumMenu, true), Call(album, "Open"));
		Button("Button - Album Close", Call(loader, "AlbumGraphicsDestroy"), Show(albumMenu, false)).transform.SetParent(albumMenu.transform);
		Button("Button - Visit", Call(loader, "VisitGraphics"), Call(loader, "Visitor"));
		// One button per game, each calling Loader's Game method of the same suffix, e.g. Button -
		// Game Math calls GameMath.
		foreach (string game in new[] { "Math", "Candy", "Stacker", "Runner", "Jumper", "Ninja", "Sea", "Orbit" })
			Button("Button - Game " + game, Call(loader, "Game" + game));

		Button("Button - Gift", Call(tuto, "OpenGiftBirth")).transform.SetParent(tuto.intro.transform);
		// The skip button gets its handler on the existing object.
		tuto.skip.AddComponent<UIButton>().onClick.Add(Call(tuto, "TutorialEnd"));
	}

	/// <summary>A shop slot with its tab and buttons; its Next button is the Loader's select field.</summary>
	static T Slot<T>(string name, GameObject menu, GameObject parent, Loader loader, string select) where T : MonoBehaviour, new()
	{
		T slot = Add<T>("Slot - " + name);
		// Each slot gets its own copy of the level table. The price, boost and surprise arrays are
		// single arrays shared by every slot, so a change to one of them reaches all slots.
		Set(slot, "levelRequired", (int[])LevelRequired.Clone());
		Set(slot, "priceCoin", PriceCoin);
		Set(slot, "priceDiamond", PriceDiamond);
		Set(slot, "priceUnlock", PriceUnlock);
		Set(slot, "levelBoost", LevelBoost);
		Set(slot, "surprise", Surprise);
		// The parent object is set under both spellings of the field name, Parent and parent.
		Set(slot, "Parent", parent);
		Set(slot, "parent", parent);
		// The slot's tab calls Init, the same call the shop buttons and closers use to show the
		// slot.
		Button("Tab - " + name, Call(slot, "Init")).transform.SetParent(menu.transform);
		foreach (string method in new[] { "Next", "Previous", "Purchase", "Unlock", "ButtonOff" })
		{
			// Each slot gets five buttons named Button - followed by the slot name and the method,
			// e.g. Button - Hat Purchase.
			UIButton button = Button("Button - " + name + " " + method, Call(slot, method));
			button.transform.SetParent(menu.transform);
			// Only the Next button is kept, in the Loader field whose name was passed as select.
			if (method == "Next") Set(loader, select, button);
		}
		return slot;
	}

	static UIButton RoomButton(string name, Loader loader, GameObject[] rooms, GameObject shown, params Action[] handlers)
	{
		// Handlers run in the order added: ColliderEnable, then one Show per room, then the extra
		// handlers. For the kitchen that means living off, kitchen on, bathroom and bedroom off,
		// then the animation and shop handlers.
		UIButton button = Button(name, Call(loader, "ColliderEnable"));
		foreach (GameObject room in rooms) button.onClick.Add(Show(room, room == shown));
		button.onClick.AddRange(handlers);
		return button;
	}

	/// <summary>LevelBonus comes before the button's handlers: the Open method reads the name it sets.</summary>
	static void LevelBonusButton(string slot, GameObject menu, Loader loader, string open)
	{
		LevelBonus bonus = Add<LevelBonus>("Button - Level Bonus " + slot, true, menu);
		// The name the Open method reads is the slot plus Select, e.g. Hat gives HatSelect.
		bonus.select = slot + "Select";
		bonus.gameObject.AddComponent<UIButton>().onClick.Add(Call(loader, open));
	}

	/// <summary>Closing a shop's menu puts each of its slots back to the saved item.</summary>
	static Action Inits(params MonoBehaviour[] slots)
	{
		// Slots without an Init receive the message without an error, since no receiver is
		// required.
		return () => Array.ForEach(slots, slot => slot.SendMessage("Init", SendMessageOptions.DontRequireReceiver));
	}

	static void Touch(Component zone, Action press, Action release)
	{
		UIEventTrigger trigger = zone.gameObject.AddComponent<UIEventTrigger>();
		// A null handler adds nothing, so a zone can react to press only or to release only.
		if (press != null) trigger.onPress.Add(press);
		if (release != null) trigger.onRelease.Add(release);
	}

	/// <summary>Gives each unset clip and audio source field a sound named after the field.</summary>
	static void FillClips(Component target)
	{
		// Only public fields are looked at. An AudioClip field gets the clip named after the
		// field. An AudioSource field gets a new object named after the component's type and the
		// field, e.g. VoiceManager - x for field x, with that same clip.
		foreach (FieldInfo field in target.GetType().GetFields())
			if (field.FieldType == typeof(AudioClip) && field.GetValue(target) == null)
				field.SetValue(target, Clip(field.Name));
			else if (field.FieldType == typeof(AudioSource) && field.GetValue(target) == null)
			{
				AudioSource source = Add<AudioSource>(target.GetType().Name + " - " + field.Name);
				source.clip = Clip(field.Name);
				field.SetValue(target, source);
			}
	}

	/// <summary>Gives each GameObject field a hidden object named after the field.</summary>
	static void FillObjects(Component target, string prefix)
	{
		foreach (FieldInfo field in target.GetType().GetFields())
			if (field.FieldType == typeof(GameObject)) field.SetValue(target, Obj(prefix + field.Name, false));
	}
}
