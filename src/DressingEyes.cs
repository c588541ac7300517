/*
 * Lets the player browse, buy and wear eye textures on the character's eyes material, with each
 * item an index into parallel price, level and boost arrays. Start applies the saved choice, and
 * Init reloads it. Next and Previous move through the indexes, and Show swaps the texture and
 * updates the shop widgets. Purchase and Unlock take payment and call ItemPurchased, which saves
 * ownership and the worn index and then calls Init to redraw. Unlike clothing, index 0 loads an
 * eyes texture like any other index.
 */
using UnityEngine;

public class DressingEyes : MonoBehaviour
{
	//Item Section
	public static int itemOrder = 0;
	/// <summary>
	/// Worn index as last read by Init; Show uses it to pick the on button.
	/// </summary>
	int itemInit = 0;
	/// <summary>
	/// Count from levelRequired; all arrays are indexed with itemOrder and need this many entries.
	/// </summary>
	public static int items = 0;
	
	// Price Section
	public int[] priceCoin;
	public int[] priceDiamond;
	public int[] priceUnlock;
	
	// Unlock Section
	public int[] levelRequired;
	public float[] levelBoost;
	
	public void Start()
	{
		items = levelRequired.Length;	
		
		// Owned items get their requirement cleared; a missing key reads as 0, meaning not owned.
		for(int a = 0; a < levelRequired.Length; a++)
		{
			if(PlayerPrefs.GetInt("Character_Custom_Eyes" + a) == 1)
				levelRequired[a] = 0;	
		}

		// No empty case: a saved or default 0 loads the index 0 eyes texture.
		CharacterManager.characterManager.eyes.materials[0].mainTexture = Resources.Load("Character/Eyes/Eyes" + PlayerPrefs.GetInt("Character_Custom_EyesInit"), typeof(Texture2D)) as Texture2D;
		Resources.UnloadUnusedAssets();
	}
	
	public void Init()
	{
		itemInit = PlayerPrefs.GetInt("Character_Custom_EyesInit");
		itemOrder = itemInit;
		
		Destroy();
		Show();
	}
	
	public void Next()
	{
		Destroy();
		// Forward wrap goes to 1, never 0: with items = 3, index 2 becomes 3 and wraps to 1.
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
		// From 1 the result 0 wraps to items - 1.
		itemOrder = Mathf.Clamp(itemOrder - 1, 0, items);
		if (itemOrder <= 0) 
		{ 
			itemOrder = items - 1; 
		}
		Show();
	}
	
	public void Purchase()
	{
		// Owned items are re-worn; unowned ones need the level first, otherwise the unlock info
		// opens.
		if(PlayerPrefs.GetInt("Character_Custom_Eyes" + itemOrder) != 1)
		{
			if(int.Parse(Loader.levelCurrentLabel.text) >= levelRequired[itemOrder])
			{
				// Coin-priced when priceCoin is non-zero, diamond-priced when it is 0; lacking
				// funds, nothing happens.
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
		// Bypasses the level check for priceUnlock diamonds; too few diamonds does nothing.
		if(Loader.diamonds >= priceUnlock[itemOrder])
		{
			Loader.diamondsSubstract = priceUnlock[itemOrder];
			Loader.DiamondsImmediate();
			ItemPurchased();
		}
	}
	
	public void ButtonOff()
	{
		// Wears index 0 by routing it through ItemPurchased.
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
		// Relies on Show having written this label for the current index.
		Loader.unlockMenuLevelRequiredLabel.text = Custom.levelRequiredLabel.text;
		Loader.unlockMenuPriceLabel.text = priceUnlock[itemOrder].ToString("#,##0");
	}
	
	void ItemPurchased()
	{
		// Checked before the owned flag is set below, so the fashion counter and boost apply once
		// per item.
		if(PlayerPrefs.GetInt("Character_Custom_Eyes" + itemOrder) == 0)
		{
			PlayerPrefs.SetInt("fashion", PlayerPrefs.GetInt("fashion") + 1);
			PlayerPrefs.SetFloat("Level_Boost", LevelManager.boost + levelBoost[itemOrder]);
			
			if(levelBoost[itemOrder] != 0)
			{
				ActiveAnimation.Play(Custom.levelBoostAnimation, "Boost_Purchase", AnimationOrTween.Direction.Forward, AnimationOrTween.EnableCondition.EnableThenPlay, AnimationOrTween.DisableCondition.DisableAfterForward);
			}
		}
		
		
		PlayerPrefs.SetInt("Character_Custom_Eyes" + itemOrder, 1);
		// Saved before Init so Init picks it up as both itemInit and itemOrder.
		PlayerPrefs.SetInt("Character_Custom_EyesInit", itemOrder);
		PlayerPrefs.SetInt("Notifs_Eyes" + itemOrder, 1);
		levelRequired[itemOrder] = 0;
		LevelManager.GetBoostValue();
		Init();
		AnimationManager.animationManager.Purchase();
	}
	
	void Destroy()
	{
		Resources.UnloadUnusedAssets();
	}
	
	void Show()
	{
		// The texture follows the index directly, with no special case for 0.
		CharacterManager.characterManager.eyes.materials[0].mainTexture = Resources.Load("Character/Eyes/Eyes" + itemOrder, typeof(Texture2D)) as Texture2D;
		Resources.UnloadUnusedAssets();
		if(PlayerPrefs.GetInt("Character_Custom_Eyes" + itemOrder) == 0)
		{
			// The coin warning covers coin-priced items only; otherwise the diamond warning tracks
			// priceDiamond.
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
			
			// When there is no boost, the menu stays up while its purchase animation plays.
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
			
			if(int.Parse(Loader.levelCurrentLabel.text) >= levelRequired[itemOrder])
			{
				NGUITools.SetActive(Custom.levelRequiredButton, false);
			}
			else
			{
				NGUITools.SetActive(Custom.levelRequiredButton, true);
				Custom.levelRequiredLabel.text = levelRequired[itemOrder].ToString();
			}
			
			// Shown once: the flag set here keeps later views from showing the new label.
			if(int.Parse(Loader.levelCurrentLabel.text) >= levelRequired[itemOrder] && PlayerPrefs.GetInt("Notifs_Eyes" + itemOrder) == 0)
			{
				Custom.itemNewLabel.enabled = true;
				PlayerPrefs.SetInt("Notifs_Eyes" + itemOrder, 1);
				NotifsManager.notifs.InitEyesNotifs();
			}
			else
			{
				Custom.itemNewLabel.enabled = false;
			}
			
			NGUITools.SetActive(Custom.offButton, false);
			NGUITools.SetActive(Custom.onButton, false);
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

			// Index 0 shows the on button here too, so only owned non-zero items that aren't worn
			// get the off button.
			if(itemOrder == itemInit && itemOrder != 0)
			{
				NGUITools.SetActive(Custom.onButton, true);
				NGUITools.SetActive(Custom.offButton, false);
			}
			else if(itemOrder == 0)
			{
				NGUITools.SetActive(Custom.onButton, true);
				NGUITools.SetActive(Custom.offButton, false);
			}
			else
			{
				NGUITools.SetActive(Custom.onButton, false);
				NGUITools.SetActive(Custom.offButton, true);
			}
		}
	}
}
