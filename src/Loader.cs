/*
 * Loader copies references wired in the inspector into static fields during Awake, so other code
 * can reach the fade sprite, the currency labels, the particles and the unlock-menu objects
 * without holding an instance. Start picks an HD or SD intro atlas by screen height, then loads
 * the coin and diamond totals from PlayerPrefs and shows them. Other code changes currency by
 * setting the pending add and subtract statics and then calling CoinsImmediate or
 * DiamondsImmediate, which apply, display and save the result. The menu-open methods enable the
 * bonus objects and then invoke, by name, the select method stored in buttonNameInvoked. That
 * method sends OnClick to a chain of buttons, using the current level to choose which item is
 * shown. The remaining methods reset state before loading a scene, or create and later destroy
 * prefab graphics under fixed parents.
 */
using UnityEngine;

using UnityEngine.SceneManagement;
using UnityEngine.Advertisements;

public class Loader : MonoBehaviour
{
	public UISprite fadeGO;
	public static UISprite fade;
	
	public Loader loaderGO;
	/// <summary>
	/// Set from loaderGO in Awake, not from this, so it points at whichever Loader instance is
	/// assigned to that field in the inspector.
	/// </summary>
	public static Loader loader;

	/// <summary>
	/// Activated by ColliderEnable and deactivated 0.2 seconds later by ColliderDisable.
	/// </summary>
	public GameObject avoidDoubleClick;

	/// <summary>
	/// Every label in this array gets the same coin text, so no entry may be null once
	/// CoinsImmediate runs.
	/// </summary>
	public static UILabel[] coinDisplay;
	public UILabel[] coinDisplayGO;
	
	public static UILabel[] diamondDisplay;
	public UILabel[] diamondDisplayGO;

	public GameObject unlockMenuDisableBuyGo;
	public static GameObject unlockMenuDisableBuy;

	/// <summary>
	/// Holds the name of a method on this class, such as "SkinSelect". The six menu-open methods
	/// pass it to Invoke, so it must be set before one of them runs.
	/// </summary>
	public static string buttonNameInvoked = string.Empty;

	internal static UILabel levelCurrentLabel;
	public UILabel levelCurrentLabelGO;

	public static UILabel unlockMenuLevelRequiredLabel;
	public UILabel unlockMenuLevelRequiredLabelGO;

	public static UILabel unlockMenuPriceLabel;
	public UILabel unlockMenuPriceLabelGO;

	public ParticleSystem rewardParticleGO;
	public static ParticleSystem rewardParticle;

	public ParticleSystem levelUpParticleGO;
	public static ParticleSystem levelUpParticle;	

	public UIButton living;
	public UIButton kitchen;
	public UIButton bathroom;
	public UIButton bedroom;

	/// <summary>
	/// Every entry is activated by each of the six menu-open methods.
	/// </summary>
	public GameObject [] levelBonus;

	public UIButton dressingButton;
	public UIButton livingDecoButton;
	public UIButton bathroomDecoButton;
	public UIButton roomDecoButton;
	public UIButton kitchenDecoButton;
	public UIButton marketButton;

	public UIButton skinSelect;
	public UIButton hatSelect;
	public UIButton eyesSelect;
	public UIButton clothSelect;
	public UIButton glassesSelect;

	public UIButton livingSkySelect;
	public UIButton livingGroundSelect;
	public UIButton livingCarpetSelect;
	public UIButton livingRightSelect;
	public UIButton livingLeftSelect;

	public UIButton kitchenWallSelect;
	public UIButton kitchenFridgeSelect;
	public UIButton kitchenTableSelect;
	public UIButton kitchenWindowSelect;

	public UIButton bathroomWallSelect;
	public UIButton bathroomGroundSelect;
	public UIButton bathroomCarpetSelect;
	public UIButton bathroomMirrorSelect;
	public UIButton bathroomTowelSelect;

	public UIButton roomWallSelect;
	public UIButton roomShelfSelect;
	public UIButton roomPillowSelect;
	public UIButton roomBedSelect;
	public UIButton roomLampSelect;

	public UIButton marketSelect;

	public GameObject tutoGame;
	public GameObject tutoAchievement;

	public GameObject levelUpBG;
	public GameObject menus;

	public GameObject roomBG;
	public GameObject kitchenBG;
	public GameObject bathroomBG;	

	public GameObject levelUpParent;
	/// <summary>
	/// Each of these private fields holds the instance made by the matching Graphics method. Only
	/// the latest instance is kept, and the matching Destroy method removes that one.
	/// </summary>
	GameObject levelUpGraphics;

	public GameObject dressingParent;
	GameObject dressingGraphics;

	public GameObject wheelParent;
	GameObject wheelGraphics;

	public GameObject challengeParent;
	GameObject challengeGraphics;

	public GameObject visitParent;
	GameObject visitGraphics;
	
	public GameObject photoParent;
	GameObject photoGraphics;

	public GameObject specialOfferParent;
	GameObject specialOfferGraphics;
		
	public GameObject oneShotOfferParent;
	GameObject oneShotOfferGraphics;

	public GameObject levelParent;
	GameObject levelGraphics;

	public GameObject introParent;
	GameObject introGraphics;
		
	/// <summary>
	/// Current totals, loaded from PlayerPrefs in Start and changed only through the Immediate
	/// methods below.
	/// </summary>
	public static int coins;
	public static int diamonds;

	/// <summary>
	/// Pending changes. CoinsImmediate and DiamondsImmediate add and subtract them once, then reset
	/// them to zero.
	/// </summary>
	public static int coinsAdd;
	public static int diamondsAdd;
	
	public static int coinsSubstract;
	public static int diamondsSubstract;

	/// <summary>
	/// Kept so that the Destroy methods can drop these atlases and let Resources.UnloadUnusedAssets
	/// release them.
	/// </summary>
	UIAtlas stickersAtlas;
	UIAtlas introAtlas;

	/// <summary>
	/// Awake runs on every enabled object before any Start, so Start code in other scripts can
	/// already use the statics set here.
	/// </summary>
	void Awake()
	{
		// The mute flag is 1 when muted. Any other value, including 0 from a missing key, leaves
		// audio running.
		if(PlayerPrefs.GetInt("Mute")==1)
			AudioListener.pause=true;
		else
			AudioListener.pause=false;

		// Caps rendering at 40 frames per second.
		Application.targetFrameRate=40;

		rewardParticle=rewardParticleGO;
		levelUpParticle=levelUpParticleGO;

		levelCurrentLabel = levelCurrentLabelGO;

		unlockMenuLevelRequiredLabel = unlockMenuLevelRequiredLabelGO;
		unlockMenuPriceLabel = unlockMenuPriceLabelGO;

		loader = loaderGO;
		fade = fadeGO;
		coinDisplay = coinDisplayGO;
		diamondDisplay = diamondDisplayGO;

		unlockMenuDisableBuy = unlockMenuDisableBuyGo;
	}
	
	/// <summary>
	/// Swaps in the HD or SD intro atlas only when TutoManager.isTutoEnable is true. A height of
	/// 720 picks HD and 719 picks SD.
	/// </summary>
	void Start()
	{
		if(Screen.height>=720)
		{
			if(TutoManager.isTutoEnable==true)
			{
				introAtlas = Resources.Load("Atlas/Intro/Intro",typeof(UIAtlas)) as UIAtlas;
				// With a replacement set, sprites that use the Intro atlas draw from the HD atlas
				// instead, as NGUI reference atlases do.
				introAtlas.replacement = Resources.Load("Atlas/Intro/Intro_HD",typeof(UIAtlas)) as UIAtlas;
			}
		}

		else
		{
			if(TutoManager.isTutoEnable==true)
			{
				introAtlas = Resources.Load("Atlas/Intro/Intro",typeof(UIAtlas)) as UIAtlas;
				introAtlas.replacement = Resources.Load("Atlas/Intro/Intro_SD",typeof(UIAtlas)) as UIAtlas;
			}
		}

		// GetInt returns 0 for a missing key, so a first run starts with zero coins and zero
		// diamonds.
		coins = PlayerPrefs.GetInt("Coins");
		diamonds = PlayerPrefs.GetInt("Diamonds");

		// Applies anything queued before Start, fills the labels and writes the totals back.
		CoinsImmediate();
		DiamondsImmediate();
	}
	
	/// <summary>
	/// Flashes the screen from black and activates avoidDoubleClick for 0.2 seconds, so a second
	/// tap in that time cannot reach the buttons behind it.
	/// </summary>
	public void ColliderEnable()
	{
		FadeInScreen();
		
		NGUITools.SetActive(avoidDoubleClick,true);
		// ColliderDisable is named as a string here, so renaming that method stops this call from
		// finding it.
		Invoke("ColliderDisable",.2f);
	}
	
	void ColliderDisable()
	{
		NGUITools.SetActive(avoidDoubleClick,false);
	}
 
 	/// <summary>
 	/// Sets the fade sprite to opaque black, then tweens its alpha to 0 over 0.2 seconds with no
 	/// delay. Calling this before Awake has set fade throws.
 	/// </summary>
 	public static void FadeInScreen()
	{
		fade.color = new Color(0,0,0,1);
		TweenAlpha.Begin(fade.gameObject,.2f,0,0);		
	}
	
	/// <summary>
	/// Starts fully transparent white and tweens to opaque over 0.1 seconds.
	/// </summary>
	public static void FadeIn ()
	{
		fade.color = new Color(1,1,1,0);
		TweenAlpha.Begin(fade.gameObject,.1f,1,0);
	}
	
	/// <summary>
	/// Starts opaque white and tweens to transparent over 2.5 seconds, a much slower reveal than
	/// FadeInScreen.
	/// </summary>
	public static void FadeOut ()
	{
		fade.color = new Color(1,1,1,1);
		TweenAlpha.Begin(fade.gameObject,2.5f,0,0);
	}
	
	/// <summary>
	/// Adds coinsAdd, subtracts coinsSubstract, clears both, then updates the labels and
	/// PlayerPrefs. For example, 100 coins with coinsAdd 30 and coinsSubstract 50 gives 80. Nothing
	/// clamps the total, so a subtraction larger than the balance leaves it negative.
	/// </summary>
	public static void CoinsImmediate ()
	{
		coins += coinsAdd;
		coins -= coinsSubstract;

		coinsAdd = 0;
		coinsSubstract = 0;

		for(int a=0;a<coinDisplay.Length;++a){
			coinDisplay[a].text = coins.ToString();
		}

		PlayerPrefs.SetInt("Coins",coins);
	}

	/// <summary>
	/// Same steps as CoinsImmediate, applied to diamonds and the "Diamonds" key.
	/// </summary>
	public static void DiamondsImmediate()
	{
		diamonds += diamondsAdd;
		diamonds -= diamondsSubstract;

		diamondsAdd = 0;
		diamondsSubstract = 0;
		
		for(int a=0;a<diamondDisplay.Length;++a){
			diamondDisplay[a].text = diamonds.ToString();
		}

		PlayerPrefs.SetInt("Diamonds",diamonds);
	}

	/// <summary>
	/// Activates the object stored in unlockMenuDisableBuy. Nothing in this class deactivates it.
	/// </summary>
	public void CloseUnlockMenu()
	{
		NGUITools.SetActive(unlockMenuDisableBuy,true);
	}

	/// <summary>
	/// Activates all levelBonus objects, then runs the select method named in buttonNameInvoked
	/// through Invoke with zero delay. DecoBathroomOpen, DecoLivingOpen, DecoKitchenOpen,
	/// DressingOpen and MarketOpen below have the same body.
	/// </summary>
	public void DecoRoomOpen()
	{
		for(int i=0;i<levelBonus.Length;i++)
		{
			NGUITools.SetActive(levelBonus[i],true);
		}

		Invoke(buttonNameInvoked,0);
	}

	public void DecoBathroomOpen()
	{
		for(int i=0;i<levelBonus.Length;i++)
		{
			NGUITools.SetActive(levelBonus[i],true);
		}

		Invoke(buttonNameInvoked,0);
	}

	public void DecoLivingOpen()
	{
		for(int i=0;i<levelBonus.Length;i++)
		{
			NGUITools.SetActive(levelBonus[i],true);
		}

		Invoke(buttonNameInvoked,0);
	}

	public void DecoKitchenOpen()
	{
		for(int i=0;i<levelBonus.Length;i++)
		{
			NGUITools.SetActive(levelBonus[i],true);
		}

		Invoke(buttonNameInvoked,0);
	}	
	
	public void DressingOpen()
	{
		for(int i=0;i<levelBonus.Length;i++)
		{
			NGUITools.SetActive(levelBonus[i],true);
		}

		Invoke(buttonNameInvoked,0);
	}
	
	public void MarketOpen()
	{
		for(int i=0;i<levelBonus.Length;i++)
		{
			NGUITools.SetActive(levelBonus[i],true);
		}

		Invoke(buttonNameInvoked,0);
	}

	/// <summary>
	/// Sends OnClick to the dressing button and then to the skin button. It then searches the skin
	/// levelRequired list for the first item that needs exactly the current level and sets
	/// itemOrder to the index before it. Finally it clicks the skin button again.
	/// </summary>
	void SkinSelect()
	{
		dressingButton.SendMessage("OnClick",SendMessageOptions.DontRequireReceiver);
		skinSelect.SendMessage("OnClick",SendMessageOptions.DontRequireReceiver);

		for(int i=0;i<DressingSkin.items;i++)
		{
			if(CharacterManager.characterManager.custom.dressingSkin.levelRequired[i]==LevelManager.currentLevel)
			{
				// A match at index 3 sets itemOrder to 2, and a match at index 0 sets it to -1. If
				// no item matches, itemOrder keeps its earlier value.
				DressingSkin.itemOrder=i-1;
				break;
			}
		}		

		skinSelect.SendMessage("OnClick",SendMessageOptions.DontRequireReceiver);
	}

	/// <summary>
	/// Same steps as SkinSelect, applied to the eyes list and button.
	/// </summary>
	void EyesSelect()
	{
		dressingButton.SendMessage("OnClick",SendMessageOptions.DontRequireReceiver);
		eyesSelect.SendMessage("OnClick",SendMessageOptions.DontRequireReceiver);

		for(int i=0;i<DressingEyes.items;i++)
		{
			if(CharacterManager.characterManager.custom.dressingEyes.levelRequired[i]==LevelManager.currentLevel)
			{
				DressingEyes.itemOrder=i-1;
				break;
			}
		}		
		
		eyesSelect.SendMessage("OnClick",SendMessageOptions.DontRequireReceiver);
	}
	
	/// <summary>
	/// Same steps as SkinSelect, applied to the hat list and button.
	/// </summary>
	void HatSelect()
	{
		dressingButton.SendMessage("OnClick",SendMessageOptions.DontRequireReceiver);
		hatSelect.SendMessage("OnClick",SendMessageOptions.DontRequireReceiver);

		for(int i=0;i<DressingHat.items;i++)
		{
			if(CharacterManager.characterManager.custom.dressingHat.levelRequired[i]==LevelManager.currentLevel)
			{
				DressingHat.itemOrder=i-1;
				break;
			}
		}	
		
		hatSelect.SendMessage("OnClick",SendMessageOptions.DontRequireReceiver);
	}

	/// <summary>
	/// Same steps as SkinSelect, applied to the cloth list and button.
	/// </summary>
	void ClothSelect()
	{
		dressingButton.SendMessage("OnClick",SendMessageOptions.DontRequireReceiver);
		clothSelect.SendMessage("OnClick",SendMessageOptions.DontRequireReceiver);

		for(int i=0;i<DressingCloth.items;i++)
		{
			if(CharacterManager.characterManager.custom.dressingCloth.levelRequired[i]==LevelManager.currentLevel)
			{
				DressingCloth.itemOrder=i-1;
				break;
			}
		}	
		
		clothSelect.SendMessage("OnClick",SendMessageOptions.DontRequireReceiver);
	}

	/// <summary>
	/// Same steps as SkinSelect, applied to the glasses list and button.
	/// </summary>
	void GlassesSelect()
	{
		dressingButton.SendMessage("OnClick",SendMessageOptions.DontRequireReceiver);
		glassesSelect.SendMessage("OnClick",SendMessageOptions.DontRequireReceiver);

		for(int i=0;i<DressingGlasses.items;i++)
		{
			if(CharacterManager.characterManager.custom.dressingGlasses.levelRequired[i]==LevelManager.currentLevel)
			{
				DressingGlasses.itemOrder=i-1;
				break;
			}
		}	
		
		glassesSelect.SendMessage("OnClick",SendMessageOptions.DontRequireReceiver);
	}

	/// <summary>
	/// Clicks the living-room button, then its deco button, then the sky button. It then sets
	/// LivingSky.itemOrder one below the first item that needs the current level and clicks the sky
	/// button again.
	/// </summary>
	void LivingSkySelect()
	{
		living.SendMessage("OnClick",SendMessageOptions.DontRequireReceiver);
		livingDecoButton.SendMessage("OnClick",SendMessageOptions.DontRequireReceiver);
		livingSkySelect.SendMessage("OnClick",SendMessageOptions.DontRequireReceiver);

		for(int i=0;i<LivingSky.items;i++)
		{
			if(CharacterManager.characterManager.custom.livingSky.levelRequired[i]==LevelManager.currentLevel)
			{
				LivingSky.itemOrder=i-1;
				break;
			}
		}	
		
		livingSkySelect.SendMessage("OnClick",SendMessageOptions.DontRequireReceiver);
	}
	
	/// <summary>
	/// Same steps as LivingSkySelect, applied to the living-room ground list.
	/// </summary>
	void LivingGroundSelect()
	{
		living.SendMessage("OnClick",SendMessageOptions.DontRequireReceiver);
		livingDecoButton.SendMessage("OnClick",SendMessageOptions.DontRequireReceiver);
		livingGroundSelect.SendMessage("OnClick",SendMessageOptions.DontRequireReceiver);

		for(int i=0;i<LivingGround.items;i++)
		{
			if(CharacterManager.characterManager.custom.livingGround.levelRequired[i]==LevelManager.currentLevel)
			{
				LivingGround.itemOrder=i-1;
				break;
			}
		}	
		
		livingGroundSelect.SendMessage("OnClick",SendMessageOptions.DontRequireReceiver);
	}
	
	/// <summary>
	/// Same steps as LivingSkySelect, applied to the living-room carpet list.
	/// </summary>
	void LivingCarpetSelect()
	{
		living.SendMessage("OnClick",SendMessageOptions.DontRequireReceiver);
		livingDecoButton.SendMessage("OnClick",SendMessageOptions.DontRequireReceiver);
		livingCarpetSelect.SendMessage("OnClick",SendMessageOptions.DontRequireReceiver);

		for(int i=0;i<LivingCarpet.items;i++)
		{
			if(CharacterManager.characterManager.custom.livingCarpet.levelRequired[i]==LevelManager.currentLevel)
			{
				LivingCarpet.itemOrder=i-1;
				break;
			}
		}	
		
		livingCarpetSelect.SendMessage("OnClick",SendMessageOptions.DontRequireReceiver);
	}

	/// <summary>
	/// Same steps as LivingSkySelect, applied to the left-side living-room list.
	/// </summary>
	void LivingLeftSelect()
	{
		living.SendMessage("OnClick",SendMessageOptions.DontRequireReceiver);
		livingDecoButton.SendMessage("OnClick",SendMessageOptions.DontRequireReceiver);
		livingLeftSelect.SendMessage("OnClick",SendMessageOptions.DontRequireReceiver);

		for(int i=0;i<LivingLeft.items;i++)
		{
			if(CharacterManager.characterManager.custom.livingLeft.levelRequired[i]==LevelManager.currentLevel)
			{
				LivingLeft.itemOrder=i-1;
				break;
			}
		}	
		
		livingLeftSelect.SendMessage("OnClick",SendMessageOptions.DontRequireReceiver);
	}

	/// <summary>
	/// Same steps as LivingSkySelect, applied to the right-side living-room list.
	/// </summary>
	void LivingRightSelect()
	{
		living.SendMessage("OnClick",SendMessageOptions.DontRequireReceiver);
		livingDecoButton.SendMessage("OnClick",SendMessageOptions.DontRequireReceiver);
		livingRightSelect.SendMessage("OnClick",SendMessageOptions.DontRequireReceiver);

		for(int i=0;i<LivingRight.items;i++)
		{
			if(CharacterManager.characterManager.custom.livingRight.levelRequired[i]==LevelManager.currentLevel)
			{
				LivingRight.itemOrder=i-1;
				break;
			}
		}	
		
		livingRightSelect.SendMessage("OnClick",SendMessageOptions.DontRequireReceiver);
	}

	/// <summary>
	/// Clicks the kitchen button, its deco button and the wall button in that order, then uses the
	/// same level search as SkinSelect on the kitchen wall list.
	/// </summary>
	void KitchenWallSelect()
	{
		kitchen.SendMessage("OnClick",SendMessageOptions.DontRequireReceiver);
		kitchenDecoButton.SendMessage("OnClick",SendMessageOptions.DontRequireReceiver);
		kitchenWallSelect.SendMessage("OnClick",SendMessageOptions.DontRequireReceiver);

		for(int i=0;i<KitchenWall.items;i++)
		{
			if(CharacterManager.characterManager.custom.kitchenWall.levelRequired[i]==LevelManager.currentLevel)
			{
				KitchenWall.itemOrder=i-1;
				break;
			}
		}	
		
		kitchenWallSelect.SendMessage("OnClick",SendMessageOptions.DontRequireReceiver);
	}

	
	/// <summary>
	/// Same steps as KitchenWallSelect, applied to the fridge list.
	/// </summary>
	void KitchenFridgeSelect()
	{
		kitchen.SendMessage("OnClick",SendMessageOptions.DontRequireReceiver);
		kitchenDecoButton.SendMessage("OnClick",SendMessageOptions.DontRequireReceiver);
		kitchenFridgeSelect.SendMessage("OnClick",SendMessageOptions.DontRequireReceiver);

		for(int i=0;i<KitchenFridge.items;i++)
		{
			if(CharacterManager.characterManager.custom.kitchenFridge.levelRequired[i]==LevelManager.currentLevel)
			{
				KitchenFridge.itemOrder=i-1;
				break;
			}
		}	
		
		kitchenFridgeSelect.SendMessage("OnClick",SendMessageOptions.DontRequireReceiver);
	}

	
	/// <summary>
	/// Same steps as KitchenWallSelect, applied to the table list.
	/// </summary>
	void KitchenTableSelect()
	{
		kitchen.SendMessage("OnClick",SendMessageOptions.DontRequireReceiver);
		kitchenDecoButton.SendMessage("OnClick",SendMessageOptions.DontRequireReceiver);
		kitchenTableSelect.SendMessage("OnClick",SendMessageOptions.DontRequireReceiver);

		for(int i=0;i<KitchenTable.items;i++)
		{
			if(CharacterManager.characterManager.custom.kitchenTable.levelRequired[i]==LevelManager.currentLevel)
			{
				KitchenTable.itemOrder=i-1;
				break;
			}
		}	
		
		kitchenTableSelect.SendMessage("OnClick",SendMessageOptions.DontRequireReceiver);
	}

	/// <summary>
	/// Same steps as KitchenWallSelect, applied to the window list.
	/// </summary>
	void KitchenWindowSelect()
	{
		kitchen.SendMessage("OnClick",SendMessageOptions.DontRequireReceiver);
		kitchenDecoButton.SendMessage("OnClick",SendMessageOptions.DontRequireReceiver);
		kitchenWindowSelect.SendMessage("OnClick",SendMessageOptions.DontRequireReceiver);

		for(int i=0;i<KitchenWindow.items;i++)
		{
			if(CharacterManager.characterManager.custom.kitchenWindow.levelRequired[i]==LevelManager.currentLevel)
			{
				KitchenWindow.itemOrder=i-1;
				break;
			}
		}	
		
		kitchenWindowSelect.SendMessage("OnClick",SendMessageOptions.DontRequireReceiver);
	}

	/// <summary>
	/// Clicks the bathroom button, its deco button and the wall button in that order, then uses the
	/// same level search on the bathroom wall list.
	/// </summary>
	void BathroomWallSelect()
	{
		bathroom.SendMessage("OnClick",SendMessageOptions.DontRequireReceiver);
		bathroomDecoButton.SendMessage("OnClick",SendMessageOptions.DontRequireReceiver);
		bathroomWallSelect.SendMessage("OnClick",SendMessageOptions.DontRequireReceiver);

		for(int i=0;i<BathroomWall.items;i++)
		{
			if(CharacterManager.characterManager.custom.bathroomWall.levelRequired[i]==LevelManager.currentLevel)
			{
				BathroomWall.itemOrder=i-1;
				break;
			}
		}	
		
		bathroomWallSelect.SendMessage("OnClick",SendMessageOptions.DontRequireReceiver);
	}

	/// <summary>
	/// Same steps as BathroomWallSelect, applied to the ground list.
	/// </summary>
	void BathroomGroundSelect()
	{
		bathroom.SendMessage("OnClick",SendMessageOptions.DontRequireReceiver);
		bathroomDecoButton.SendMessage("OnClick",SendMessageOptions.DontRequireReceiver);
		bathroomGroundSelect.SendMessage("OnClick",SendMessageOptions.DontRequireReceiver);

		for(int i=0;i<BathroomGround.items;i++)
		{
			if(CharacterManager.characterManager.custom.bathroomGround.levelRequired[i]==LevelManager.currentLevel)
			{
				BathroomGround.itemOrder=i-1;
				break;
			}
		}	
		
		bathroomGroundSelect.SendMessage("OnClick",SendMessageOptions.DontRequireReceiver);
	}

	/// <summary>
	/// Same steps as BathroomWallSelect, applied to the carpet list.
	/// </summary>
	void BathroomCarpetSelect()
	{
		bathroom.SendMessage("OnClick",SendMessageOptions.DontRequireReceiver);
		bathroomDecoButton.SendMessage("OnClick",SendMessageOptions.DontRequireReceiver);
		bathroomCarpetSelect.SendMessage("OnClick",SendMessageOptions.DontRequireReceiver);

		for(int i=0;i<BathroomCarpet.items;i++)
		{
			if(CharacterManager.characterManager.custom.bathroomCarpet.levelRequired[i]==LevelManager.currentLevel)
			{
				BathroomCarpet.itemOrder=i-1;
				break;
			}
		}	
		
		bathroomCarpetSelect.SendMessage("OnClick",SendMessageOptions.DontRequireReceiver);
	}

	/// <summary>
	/// Same steps as BathroomWallSelect, applied to the mirror list.
	/// </summary>
	void BathroomMirrorSelect()
	{
		bathroom.SendMessage("OnClick",SendMessageOptions.DontRequireReceiver);
		bathroomDecoButton.SendMessage("OnClick",SendMessageOptions.DontRequireReceiver);
		bathroomMirrorSelect.SendMessage("OnClick",SendMessageOptions.DontRequireReceiver);

		for(int i=0;i<BathroomMirror.items;i++)
		{
			if(CharacterManager.characterManager.custom.bathroomMirror.levelRequired[i]==LevelManager.currentLevel)
			{
				BathroomMirror.itemOrder=i-1;
				break;
			}
		}	
		
		bathroomMirrorSelect.SendMessage("OnClick",SendMessageOptions.DontRequireReceiver);
	}

	/// <summary>
	/// Same steps as BathroomWallSelect, applied to the towel list.
	/// </summary>
	void BathroomTowelSelect()
	{
		bathroom.SendMessage("OnClick",SendMessageOptions.DontRequireReceiver);
		bathroomDecoButton.SendMessage("OnClick",SendMessageOptions.DontRequireReceiver);
		bathroomTowelSelect.SendMessage("OnClick",SendMessageOptions.DontRequireReceiver);

		for(int i=0;i<BathroomTowel.items;i++)
		{
			if(CharacterManager.characterManager.custom.bathroomTowel.levelRequired[i]==LevelManager.currentLevel)
			{
				BathroomTowel.itemOrder=i-1;
				break;
			}
		}
		
		bathroomTowelSelect.SendMessage("OnClick",SendMessageOptions.DontRequireReceiver);
	}

	/// <summary>
	/// Uses the bedroom button and roomDecoButton to open the bedroom deco menu, then runs the same
	/// level search on the roomWall list.
	/// </summary>
	void RoomWallSelect()
	{
		bedroom.SendMessage("OnClick",SendMessageOptions.DontRequireReceiver);
		roomDecoButton.SendMessage("OnClick",SendMessageOptions.DontRequireReceiver);
		roomWallSelect.SendMessage("OnClick",SendMessageOptions.DontRequireReceiver);

		for(int i=0;i<RoomWall.items;i++)
		{
			if(CharacterManager.characterManager.custom.roomWall.levelRequired[i]==LevelManager.currentLevel)
			{
				RoomWall.itemOrder=i-1;
				break;
			}
		}	
		
		roomWallSelect.SendMessage("OnClick",SendMessageOptions.DontRequireReceiver);
	}

	/// <summary>
	/// Same steps as RoomWallSelect, applied to the shelf list.
	/// </summary>
	void RoomShelfSelect()
	{
		bedroom.SendMessage("OnClick",SendMessageOptions.DontRequireReceiver);
		roomDecoButton.SendMessage("OnClick",SendMessageOptions.DontRequireReceiver);
		roomShelfSelect.SendMessage("OnClick",SendMessageOptions.DontRequireReceiver);

		for(int i=0;i<RoomShelf.items;i++)
		{
			if(CharacterManager.characterManager.custom.roomShelf.levelRequired[i]==LevelManager.currentLevel)
			{
				RoomShelf.itemOrder=i-1;
				break;
			}
		}	
		
		roomShelfSelect.SendMessage("OnClick",SendMessageOptions.DontRequireReceiver);
	}

	/// <summary>
	/// Same steps as RoomWallSelect, applied to the pillow list.
	/// </summary>
	void RoomPillowSelect()
	{
		bedroom.SendMessage("OnClick",SendMessageOptions.DontRequireReceiver);
		roomDecoButton.SendMessage("OnClick",SendMessageOptions.DontRequireReceiver);
		roomPillowSelect.SendMessage("OnClick",SendMessageOptions.DontRequireReceiver);

		for(int i=0;i<RoomPillow.items;i++)
		{
			if(CharacterManager.characterManager.custom.roomPillow.levelRequired[i]==LevelManager.currentLevel)
			{
				RoomPillow.itemOrder=i-1;
				break;
			}
		}	
		
		roomPillowSelect.SendMessage("OnClick",SendMessageOptions.DontRequireReceiver);
	}

	/// <summary>
	/// Same steps as RoomWallSelect, applied to the bed list.
	/// </summary>
	void RoomBedSelect()
	{
		bedroom.SendMessage("OnClick",SendMessageOptions.DontRequireReceiver);
		roomDecoButton.SendMessage("OnClick",SendMessageOptions.DontRequireReceiver);
		roomBedSelect.SendMessage("OnClick",SendMessageOptions.DontRequireReceiver);

		for(int i=0;i<RoomBed.items;i++)
		{
			if(CharacterManager.characterManager.custom.roomBed.levelRequired[i]==LevelManager.currentLevel)
			{
				RoomBed.itemOrder=i-1;
				break;
			}
		}	
		
		roomBedSelect.SendMessage("OnClick",SendMessageOptions.DontRequireReceiver);
	}

	/// <summary>
	/// Same steps as RoomWallSelect, applied to the lamp list.
	/// </summary>
	void RoomLampSelect()
	{
		bedroom.SendMessage("OnClick",SendMessageOptions.DontRequireReceiver);
		roomDecoButton.SendMessage("OnClick",SendMessageOptions.DontRequireReceiver);
		roomLampSelect.SendMessage("OnClick",SendMessageOptions.DontRequireReceiver);

		for(int i=0;i<RoomLamp.items;i++)
		{
			if(CharacterManager.characterManager.custom.roomLamp.levelRequired[i]==LevelManager.currentLevel)
			{
				RoomLamp.itemOrder=i-1;
				break;
			}
		}	
		
		roomLampSelect.SendMessage("OnClick",SendMessageOptions.DontRequireReceiver);
	}

	/// <summary>
	/// Clicks only marketButton first, with no room or category button. It searches the static
	/// Market.marketLevelRequired array instead of a list on CharacterManager, and clicks
	/// marketSelect once, after the search.
	/// </summary>
	void MarketSelect()
	{
		marketButton.SendMessage("OnClick",SendMessageOptions.DontRequireReceiver);

		for(int i=0;i<Market.marketLevelRequired.Length;i++)
		{
			if(Market.marketLevelRequired[i]==LevelManager.currentLevel)
			{
				Market.marketOrder=i-1;
				break;
			}
		}	
		
		marketSelect.SendMessage("OnClick",SendMessageOptions.DontRequireReceiver);
	}

	/// <summary>
	/// Each game method runs OnGameLoad before SceneManager.LoadScene, which in its default single
	/// mode replaces the current scene.
	/// </summary>
	public void GameMath()
	{
		OnGameLoad();		
		SceneManager.LoadScene("Game_Math");
	}

	public void GameCandy()
	{
		OnGameLoad();		
		SceneManager.LoadScene("Game_Candy");
	}

	public void GameStacker()
	{
		OnGameLoad();		
		SceneManager.LoadScene("Game_Stacker");
	}

	public void GameRunner()
	{
		OnGameLoad();
		SceneManager.LoadScene("Game_Runner");
	}

	/// <summary>
	/// Loads "Game_Rocket", so this method and its scene have different names.
	/// </summary>
	public void GameJumper()
	{
		OnGameLoad();
		SceneManager.LoadScene("Game_Rocket");
	}

	public void GameNinja()
	{
		OnGameLoad();
		SceneManager.LoadScene("Game_Ninja");
	}

	/// <summary>
	/// Loads "Game_Jump", another case where the method and scene names differ.
	/// </summary>
	public void GameSea()
	{
		OnGameLoad();
		SceneManager.LoadScene("Game_Jump");
	}

	public void GameOrbit()
	{
		OnGameLoad();
		SceneManager.LoadScene("Game_Orbit");
	}

	public void Visitor()
	{
		OnGameLoad();
		SceneManager.LoadScene("Visit_Player");
	}	

	/// <summary>
	/// Clears the four room-created flags on Custom and calls Quit on TimeCompare, BarManager,
	/// OptionManager and AnimationManager. It then calls BarManager.Play, so Play always follows
	/// BarManager's own Quit.
	/// </summary>
	void OnGameLoad()
	{
		Custom.isBathroomCreated=false;
		Custom.isKitchenCreated=false;
		Custom.isLivingCreated=false;
		Custom.isRoomCreated=false;

		TimeCompare.Quit();
		BarManager.Quit();
		OptionManager.Quit();
		AnimationManager.Quit();
		
		BarManager.Play();
	}

	/// <summary>
	/// Destroys the texture held in PhotoManager.tex, then asks Unity to unload assets that nothing
	/// references any more.
	/// </summary>
	public void PhotoRelease()
	{
		NGUITools.Destroy(PhotoManager.tex);
		Resources.UnloadUnusedAssets();
	}

	/// <summary>
	/// Loads the level-up prefab from Resources and adds an instance under levelUpParent using
	/// NGUITools.AddChild. The other Graphics methods follow the same pattern with their own path
	/// and parent.
	/// </summary>
	public void LevelUpGraphics()
	{
		levelUpGraphics=NGUITools.AddChild(levelUpParent,Resources.Load("Background/LevelUp/Graphics") as GameObject);
	}

	/// <summary>
	/// Destroys the instance first so that UnloadUnusedAssets can free whatever only that instance
	/// was using. Every other Destroy method here uses the same order.
	/// </summary>
	public void LevelUpGraphicsDestroy()
	{
		NGUITools.Destroy(levelUpGraphics);
		Resources.UnloadUnusedAssets();
	}	
	
	public void DressingGraphics()
	{
		dressingGraphics =NGUITools.AddChild(dressingParent,Resources.Load("Background/Dressing/Graphics") as GameObject);
	}

	public void DressingGraphicsDestroy()
	{
		NGUITools.Destroy(dressingGraphics);
		Resources.UnloadUnusedAssets();
	}

	public void WheelGraphics()
	{
		wheelGraphics =NGUITools.AddChild(wheelParent,Resources.Load("Background/Wheel/Graphics") as GameObject);
	}	
	
	public void WheelGraphicsDestroy()
	{
		NGUITools.Destroy(wheelGraphics);
		Resources.UnloadUnusedAssets();
	}

	public void ChallengeGraphics()
	{
		challengeGraphics =NGUITools.AddChild(challengeParent,Resources.Load("Background/Challenge/Graphics") as GameObject);
	}	
	
	public void ChallengeGraphicsDestroy()
	{
		NGUITools.Destroy(challengeGraphics);
		Resources.UnloadUnusedAssets();
	}

	public void VisitGraphics()
	{
		visitGraphics =NGUITools.AddChild(visitParent,Resources.Load("Background/Visit/Graphics") as GameObject);
	}	
	
	public void VisitGraphicsDestroy()
	{
		NGUITools.Destroy(visitGraphics);
		Resources.UnloadUnusedAssets();
	}

	public void PhotoGraphics()
	{
		photoGraphics =NGUITools.AddChild(photoParent,Resources.Load("Background/Photo/Graphics") as GameObject);
	}	
	
	public void PhotoGraphicsDestroy()
	{
		NGUITools.Destroy(photoGraphics);
		Resources.UnloadUnusedAssets();
	}

	/// <summary>
	/// Loads the same "Background/Offer/Graphics" prefab as OneShotOfferGraphics, but under
	/// specialOfferParent and into its own field.
	/// </summary>
	public void SpecialOfferGraphics()
	{
		specialOfferGraphics =NGUITools.AddChild(specialOfferParent,Resources.Load("Background/Offer/Graphics") as GameObject);
	}	
	
	public void SpecialOfferGraphicsDestroy()
	{
		NGUITools.Destroy(specialOfferGraphics);
		Resources.UnloadUnusedAssets();
	}	
	
	public void OneShotOfferGraphics()
	{
		oneShotOfferGraphics =NGUITools.AddChild(oneShotOfferParent,Resources.Load("Background/Offer/Graphics") as GameObject);
	}	
	
	public void OneShotOfferGraphicsDestroy()
	{
		NGUITools.Destroy(oneShotOfferGraphics);
		Resources.UnloadUnusedAssets();
	}	

	public void LevelGraphics()
	{
		levelGraphics =NGUITools.AddChild(levelParent,Resources.Load("Background/Level/Graphics") as GameObject);
	}	
	
	public void LevelGraphicsDestroy()
	{
		NGUITools.Destroy(levelGraphics);
		Resources.UnloadUnusedAssets();
	}	
	
	public void IntroGraphics()
	{
		introGraphics =NGUITools.AddChild(introParent,Resources.Load("Background/Intro/Graphics") as GameObject);
	}	
	
	/// <summary>
	/// Also drops introAtlas, so the atlases loaded in Start are unreferenced here when
	/// UnloadUnusedAssets runs.
	/// </summary>
	public void IntroGraphicsDestroy()
	{
		NGUITools.Destroy(introGraphics);
		introAtlas=null;		
		Resources.UnloadUnusedAssets();
	}

	/// <summary>
	/// Loads the Stickers reference atlas, then points it at the HD or SD atlas and material using
	/// the same 720-pixel height rule as Start. Each of those paths is loaded twice, once as a
	/// UIAtlas and once as a Material.
	/// </summary>
	public void AlbumGraphics()
	{
		stickersAtlas = Resources.Load("Atlas/Stickers/Stickers",typeof(UIAtlas)) as UIAtlas;

		if(Screen.height>=720)
		{
			stickersAtlas.replacement=Resources.Load("Atlas/Stickers/Stickers_HD",typeof(UIAtlas)) as UIAtlas;
			stickersAtlas.spriteMaterial=Resources.Load("Atlas/Stickers/Stickers_HD",typeof(Material)) as Material;
		}
		
		else
		{
			stickersAtlas.replacement=Resources.Load("Atlas/Stickers/Stickers_SD",typeof(UIAtlas)) as UIAtlas;
			stickersAtlas.spriteMaterial=Resources.Load("Atlas/Stickers/Stickers_SD",typeof(Material)) as Material;
		}
	}	

	/// <summary>
	/// Call only after AlbumGraphics has set stickersAtlas, because this method reads it without a
	/// check. It clears the atlas material and the reference before unloading.
	/// </summary>
	public void AlbumGraphicsDestroy()
	{
		stickersAtlas.spriteMaterial=null;
		stickersAtlas=null;

		Resources.UnloadUnusedAssets();
	}
}
