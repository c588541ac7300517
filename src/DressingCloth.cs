/*
 * Lets the player browse, buy and wear clothing textures on the character. Each item is an index
 * shared by the parallel price, level, surprise and boost arrays. Start applies the saved choice,
 * and Init reloads it. Next and Previous step through the indexes, and Show repaints both the
 * character material and the shop widgets for the current index. Purchase and Unlock take payment
 * and hand off to ItemPurchased, which saves ownership and the worn index and then calls Init to
 * redraw. Index 0 loads the Null texture instead of a cloth.
 */
using UnityEngine;

public class DressingCloth : MonoBehaviour
{	
	//Item Section
	public static int itemOrder = 0;
	/// <summary>
	/// Index saved as worn, refreshed by Init; Show compares against it to choose between the on
	/// and off buttons.
	/// </summary>
	int itemInit = 0;
	/// <summary>
	/// Item count taken from levelRequired in Start; every array here is read with itemOrder, so
	/// each needs at least this many entries.
	/// </summary>
	public static int items = 0;
	
	// Price Section
	public int[] priceCoin;
	public int[] priceDiamond;
	/// <summary>
	/// Diamonds charged by Unlock to skip the level requirement.
	/// </summary>
	public int[] priceUnlock;
	
	// Unlock Section
	public int[] levelRequired;
	
	// Surprise Section
	public bool[] surprise;
	
	/// <summary>
	/// Added to the saved Level_Boost the first time an item is owned; zero hides the boost
	/// widgets.
	/// </summary>
	public float[] levelBoost;
	
	public void Start()
	{
		items = levelRequired.Length;	
		
		// Owned items get their requirement cleared so later level checks pass; PlayerPrefs yields
		// 0 for a missing key, so unset means not owned.
		for(int a = 0; a < levelRequired.Length; a++)
		{
			if(PlayerPrefs.GetInt("Character_Custom_Cloth" + a) == 1)
				levelRequired[a] = 0;	
		}
		
		// A saved 0, which is also the default when nothing was saved, loads the Null texture.
		if(PlayerPrefs.GetInt("Character_Custom_ClothInit") != 0)
			CharacterManager.characterManager.skin.materials[1].mainTexture = Resources.Load("Character/Cloth/Cloth" + PlayerPrefs.GetInt("Character_Custom_ClothInit"), typeof(Texture2D)) as Texture2D;
		else
			CharacterManager.characterManager.skin.materials[1].mainTexture = Resources.Load("Character/Null", typeof(Texture2D)) as Texture2D;
		
		Resources.UnloadUnusedAssets();
	}
	
	public void Init()
	{
		itemInit = PlayerPrefs.GetInt("Character_Custom_ClothInit");
		itemOrder = itemInit;
		
		Destroy();
		Show();
	}
	
	public void Next()
	{
		Destroy();
		// Forward wrap skips 0: with items = 5, index 4 becomes 5 and wraps to 1.
		itemOrder = Mathf.Clamp(itemOrder + 1, 0, items);
		if (itemOrder >= items) 
		{ 
			itemOrder = 1; 
		}
		Show();
	}
	
	public void Previous()
	{
		Destroy();
		// Backward wrap also skips 0: from 1 the result 0 wraps to items - 1, so 4 when items = 5;
		// index 0 comes only from ButtonOff or the saved choice.
		itemOrder = Mathf.Clamp(itemOrder - 1, 0, items);
		if (itemOrder <= 0) 
		{ 
			itemOrder = items - 1; 
		}
		Show();
	}
	
	public void Purchase()
	{
		// An owned item is simply worn again; otherwise a level that is too low opens the unlock
		// info instead of buying.
		if(PlayerPrefs.GetInt("Character_Custom_Cloth" + itemOrder) != 1)
		{
			if(int.Parse(Loader.levelCurrentLabel.text) >= levelRequired[itemOrder])
			{
				// A non-zero coin price sells for coins only, and a coin price of 0 switches to
				// diamonds; with too little currency neither branch runs and nothing changes.
				if(Loader.coins >= priceCoin[itemOrder] && priceCoin[itemOrder] != 0)
				{
					Loader.coinsSubstract = priceCoin[itemOrder];
					Loader.CoinsImmediate();
					ItemPurchased();
				}
				else if (priceCoin[itemOrder] == 0 && Loader.diamonds >= priceDiamond[itemOrder])
				{
					Loader.diamondsSubstract = priceDiamond[itemOrder];
					Loader.DiamondsImmediate();
					ItemPurchased();
				}
			}
			else
			{
				OpenUnlockMenu();
			}
		}
		else
		{
			ItemPurchased();
		}
	}
	
	public void Unlock()
	{
		// Skips the level check entirely; with too few diamonds nothing happens.
		if(Loader.diamonds >= priceUnlock[itemOrder])
		{
			Loader.diamondsSubstract = priceUnlock[itemOrder];
			Loader.DiamondsImmediate();
			ItemPurchased();
		}
	}
	
	public void ButtonOff()
	{
		// Wears index 0 through the purchase path, so it is saved as the worn choice.
		itemOrder = 0;
		ItemPurchased();
	}
	
	void OpenUnlockMenu()
	{	
		if(Loader.diamonds < priceUnlock[itemOrder])
		{
			NGUITools.SetActive(Custom.unlockNoDiamond, true);
		}
		else
		{
			NGUITools.SetActive(Custom.unlockNoDiamond, false);
		}
		// Copies the text Show wrote for this index, so Show must already have run for the current
		// item.
		Loader.unlockMenuLevelRequiredLabel.text = Custom.levelRequiredLabel.text;
		Loader.unlockMenuPriceLabel.text = priceUnlock[itemOrder].ToString("#,##0");
	}
	
	void ItemPurchased()
	{
		NGUITools.SetActive(Custom.surprise, false);
		
		// This first-ownership check must precede setting the owned flag below, or the fashion
		// counter and boost would never apply.
		if(PlayerPrefs.GetInt("Character_Custom_Cloth" + itemOrder) == 0)
		{
			PlayerPrefs.SetInt("fashion", PlayerPrefs.GetInt("fashion") + 1);
			PlayerPrefs.SetFloat("Level_Boost", LevelManager.boost + levelBoost[itemOrder]);
			
			if(levelBoost[itemOrder] != 0)
			{
				ActiveAnimation.Play(Custom.levelBoostAnimation, "Boost_Purchase", AnimationOrTween.Direction.Forward, AnimationOrTween.EnableCondition.EnableThenPlay, AnimationOrTween.DisableCondition.DisableAfterForward);
			}

		}
	
		
		PlayerPrefs.SetInt("Character_Custom_Cloth" + itemOrder, 1);
		// Must be saved before Init, which reads it back, so Show then shows the owned state with
		// the on button.
		PlayerPrefs.SetInt("Character_Custom_ClothInit", itemOrder);
		PlayerPrefs.SetInt("Notifs_Cloth" + itemOrder, 1);
		levelRequired[itemOrder] = 0;
		LevelManager.GetBoostValue();
		Init();
		AnimationManager.animationManager.Purchase();
	}
	
	void Destroy()
	{
		// Only frees unreferenced assets; nothing is destroyed here.
		Resources.UnloadUnusedAssets();
	}
	
	void Show()
	{
		if(itemOrder != 0)
		{
			CharacterManager.characterManager.skin.materials[1].mainTexture = Resources.Load("Character/Cloth/Cloth" + itemOrder, typeof(Texture2D)) as Texture2D;
		}
		else
		{
			CharacterManager.characterManager.skin.materials[1].mainTexture = Resources.Load("Character/Null", typeof(Texture2D)) as Texture2D;
		}
		
		Resources.UnloadUnusedAssets();
		
		if(PlayerPrefs.GetInt("Character_Custom_Cloth" + itemOrder) == 0)
		{
			
			// The coin warning applies only to coin-priced items; otherwise the diamond warning
			// shows when diamonds are below priceDiamond.
			if(Loader.coins < priceCoin[itemOrder] && priceCoin[itemOrder] != 0)
			{
				NGUITools.SetActive(Custom.customNoCoin, true);
				NGUITools.SetActive(Custom.customNoDiamond, false);
			}
			else if (Loader.diamonds < priceDiamond[itemOrder])
			{
				NGUITools.SetActive(Custom.customNoCoin, false);
				NGUITools.SetActive(Custom.customNoDiamond, true);
			}
			else
			{
				NGUITools.SetActive(Custom.customNoCoin, false);
				NGUITools.SetActive(Custom.customNoDiamond, false);
			}
			
			Custom.priceLabel.enabled = true;
			NGUITools.SetActive(Custom.purchaseButton, true);
			
			// With no boost, the widget is hidden only while its purchase animation is not
			// playing, so one started by ItemPurchased is not cut off.
			if(levelBoost[itemOrder] != 0)
			{
				NGUITools.SetActive(Custom.levelBoostMenu, true);
				Custom.levelBoostLabel.text = "+" + levelBoost[itemOrder].ToString();
			}
			else if(!Custom.levelBoostAnimation.isPlaying)
			{
				NGUITools.SetActive(Custom.levelBoostMenu, false);
			}
			
			if(priceCoin[itemOrder] == 0)
			{
				Custom.priceLabel.text = priceDiamond[itemOrder].ToString("#,##0");
				Custom.diamondIcon.enabled = true;
				Custom.coinIcon.enabled = false;
			}
			else
			{
				Custom.priceLabel.text = priceCoin[itemOrder].ToString("#,##0");
				Custom.diamondIcon.enabled = false;
				Custom.coinIcon.enabled = true;
			}
			
			// The current level is parsed from the level label's text.
			if(int.Parse(Loader.levelCurrentLabel.text) >= levelRequired[itemOrder])
			{
				NGUITools.SetActive(Custom.levelRequiredButton, false);
			}
			else
			{
				NGUITools.SetActive(Custom.levelRequiredButton, true);
				Custom.levelRequiredLabel.text = levelRequired[itemOrder].ToString();
			}
			
			// The new label appears only on the first view after the level is reached, because the
			// flag is set at once.
			if(int.Parse(Loader.levelCurrentLabel.text) >= levelRequired[itemOrder] && PlayerPrefs.GetInt("Notifs_Cloth" + itemOrder) == 0)
			{
				Custom.itemNewLabel.enabled = true;
				PlayerPrefs.SetInt("Notifs_Cloth" + itemOrder, 1);
				NotifsManager.notifs.InitClothNotifs();
			}
			else
			{
				Custom.itemNewLabel.enabled = false;
			}
			
			NGUITools.SetActive(Custom.offButton, false);
			NGUITools.SetActive(Custom.onButton, false);
			
			// The surprise marker shows only while the item is still level-locked.
			if(surprise[itemOrder] && int.Parse(Loader.levelCurrentLabel.text) < levelRequired[itemOrder])
			{
				NGUITools.SetActive(Custom.surprise, true);
			}
			else
			{
				NGUITools.SetActive(Custom.surprise, false);
			}
		}
		else
		{
			NGUITools.SetActive(Custom.surprise, false);
			Custom.priceLabel.enabled = false;
			NGUITools.SetActive(Custom.purchaseButton, false);
			Custom.itemNewLabel.enabled = false;
			Custom.diamondIcon.enabled = false;
			Custom.coinIcon.enabled = false;
			NGUITools.SetActive(Custom.levelRequiredButton, false);
			NGUITools.SetActive(Custom.customNoDiamond, false);
			NGUITools.SetActive(Custom.customNoCoin, false);

			if(!Custom.levelBoostAnimation.isPlaying)
			{
				NGUITools.SetActive(Custom.levelBoostMenu, false);
			}

			// Only the worn non-zero item gets the on button; index 0 and other owned items get
			// the off button.
			if(itemOrder == itemInit && itemOrder != 0)
			{
				NGUITools.SetActive(Custom.onButton, true);
				NGUITools.SetActive(Custom.offButton, false);
			}
			else if(itemOrder == 0)
			{
				NGUITools.SetActive(Custom.onButton, false);
				NGUITools.SetActive(Custom.offButton, true);
			}
			else
			{
				NGUITools.SetActive(Custom.onButton, false);
				NGUITools.SetActive(Custom.offButton, true);
			}
		}
	}
}
