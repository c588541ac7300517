/*
 * Runs the skin shop: each skin is an index into the parallel price, level, surprise and boost
 * arrays, and its texture is loaded from Resources and set as the main texture of the character's
 * first skin material rather than spawned as a model. PlayerPrefs keys ending in the index record
 * ownership and the seen flag, with one key for the equipped skin. Start applies the equipped
 * texture and sets items; Next, Previous and Init redraw through Show, and every purchase path
 * ends in ItemPurchased, which saves and calls Init.
 */
using UnityEngine;

public class DressingSkin : MonoBehaviour
{
	public static int	itemOrder;
	
	/// <summary>
	/// Equipped index from Init; Show uses it for the on and off buttons.
	/// </summary>
	private int			itemInit;
	public static int	items;
	
	public int[]		priceCoin;
	public int[] 		priceDiamond;
	public int[]		priceUnlock;
	public int[]		levelRequired;
	public bool[]		surprise;
	public float[]		levelBoost;

	public void Start ()
	{
		items = levelRequired.Length;
		// Owned skins get a requirement of 0 so their level checks pass.
		for (int i = 0; i < levelRequired.Length; i++)
		{
			if (PlayerPrefs.GetInt("Character_Custom_Skin" + i) == 1)
			{
				levelRequired[i] = 0;
			}
		}

		CharacterManager.characterManager.skin.materials[0].mainTexture = Resources.Load("Character/Skin/Skin" + PlayerPrefs.GetInt("Character_Custom_SkinInit"), typeof(Texture2D)) as Texture2D;
		// Run after the new texture is assigned, so an earlier texture no longer referenced can be
		// unloaded.
		Resources.UnloadUnusedAssets();
	}
	
	public void Init ()
	{
		itemInit = PlayerPrefs.GetInt("Character_Custom_SkinInit");
		itemOrder = itemInit;
		Destroy();
		Show();
	}
	
	
	//--------------
	//		BUTTON
	//--------------
	public void Next ()
	{
		Destroy();
		
		// With items 6, index 5 clamps to 6 and wraps to 1, skipping index 0.
		itemOrder = Mathf.Clamp(itemOrder + 1, 0, items);
		
		if (itemOrder >= items)
		{
			itemOrder = 1;
		}
		Show();
	}
	
	public void Previous ()
	{
		Destroy();
		
		// With items 6, index 1 becomes 0 and wraps to 5; index 0 is reached only through
		// ButtonOff or an equipped 0.
		itemOrder = Mathf.Clamp(itemOrder - 1, 0, items);
		
		if (itemOrder <= 0)
		{
			itemOrder = items - 1;
		}
		
		Show();
	}
	
	/// <summary>
	/// A skin with a coin price is paid in coins; diamonds are used only when the coin price is zero.
	/// Owned skins are just reapplied.
	/// </summary>
	public void Purchase ()
	{
		if (PlayerPrefs.GetInt("Character_Custom_Skin" + itemOrder) != 1)
		{
			if (int.Parse(Loader.levelCurrentLabel.text) >= levelRequired[itemOrder])
			{
				// A coin-priced skin the player can't afford matches neither branch, so nothing
				// happens.
				if (Loader.coins >= priceCoin[itemOrder] && priceCoin[itemOrder] != 0)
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
	
	public void Unlock ()
	{
		// No level check: the diamond unlock price alone buys a locked skin.
		if (Loader.diamonds >= priceUnlock[itemOrder])
		{
			Loader.diamondsSubstract = priceUnlock[itemOrder];
			Loader.DiamondsImmediate();
			ItemPurchased();
		}
	}
	
	public void ButtonOff ()
	{
		itemOrder = 0;
		ItemPurchased();
	}
	
	void OpenUnlockMenu ()
	{
		if (Loader.diamonds < priceUnlock[itemOrder])
		{
			NGUITools.SetActive(Custom.unlockNoDiamond, true);
		}
		else
		{
			NGUITools.SetActive(Custom.unlockNoDiamond, false);
		}
		
		// Uses the requirement text Show wrote for this skin, set only when the level is too low,
		// which is when Purchase calls this.
		Loader.unlockMenuLevelRequiredLabel.text = Custom.levelRequiredLabel.text;
		Loader.unlockMenuPriceLabel.text = priceUnlock[itemOrder].ToString("#,##0");
	}
	
	void ItemPurchased ()
	{
		NGUITools.SetActive(Custom.surprise, false);
		
		// Tested before the owned flag is set, so the fashion count and Level_Boost only grow on
		// the first purchase.
		if (PlayerPrefs.GetInt("Character_Custom_Skin" + itemOrder) == 0)
		{
			PlayerPrefs.SetInt("fashion", PlayerPrefs.GetInt("fashion") + 1);
			PlayerPrefs.SetFloat("Level_Boost", LevelManager.boost + levelBoost[itemOrder]);
			
			if (levelBoost[itemOrder] != 0)
			{
				ActiveAnimation.Play(Custom.levelBoostAnimation, "Boost_Purchase", AnimationOrTween.Direction.Forward, AnimationOrTween.EnableCondition.EnableThenPlay, AnimationOrTween.DisableCondition.DisableAfterForward);
			}
		}
		
		PlayerPrefs.SetInt("Character_Custom_Skin" + itemOrder, 1);
		PlayerPrefs.SetInt("Character_Custom_SkinInit", itemOrder);
		
		PlayerPrefs.SetInt("Notifs_Skin" + itemOrder, 1);
		levelRequired[itemOrder] = 0;
		
		LevelManager.GetBoostValue();
		Init();

		AnimationManager.animationManager.Purchase();
	}
	
	
	/// <summary>
	/// With no model to remove, only releases unreferenced assets; Show loads the next texture
	/// afterwards.
	/// </summary>
	void Destroy ()
	{
		Resources.UnloadUnusedAssets();
	}
	
	void Show ()
	{
		// Changes the visible skin at once, so browsing previews each texture on the character.
		CharacterManager.characterManager.skin.materials[0].mainTexture = Resources.Load("Character/Skin/Skin" + itemOrder, typeof(Texture2D)) as Texture2D;
		Resources.UnloadUnusedAssets();
		
		if (PlayerPrefs.GetInt("Character_Custom_Skin" + itemOrder) == 0)
		{
			if (Loader.coins < priceCoin[itemOrder] && priceCoin[itemOrder] != 0)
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
			
			if (levelBoost[itemOrder] != 0)
			{
				NGUITools.SetActive(Custom.levelBoostMenu, true);
				
				Custom.levelBoostLabel.text = "+" + levelBoost[itemOrder];
			}
			else if (!Custom.levelBoostAnimation.isPlaying)
			{
				NGUITools.SetActive(Custom.levelBoostMenu, false);
			}
			
			if (priceCoin[itemOrder] == 0)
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
			
			if (int.Parse(Loader.levelCurrentLabel.text) >= levelRequired[itemOrder])
			{
				NGUITools.SetActive(Custom.levelRequiredButton, false);
			}
			else
			{
				NGUITools.SetActive(Custom.levelRequiredButton, true);
				Custom.levelRequiredLabel.text = levelRequired[itemOrder].ToString();
			}
			
			// Once per skin: the new label shows and the seen flag and skin notifications are
			// updated.
			if (int.Parse(Loader.levelCurrentLabel.text) >= levelRequired[itemOrder] && PlayerPrefs.GetInt("Notifs_Skin" + itemOrder) == 0)
			{
				Custom.itemNewLabel.enabled = true;
				PlayerPrefs.SetInt("Notifs_Skin" + itemOrder, 1); //To notify this item is not new anymore
				NotifsManager.notifs.InitSkinNotifs(); //To stop notification on skin button
			}
			else
			{
				Custom.itemNewLabel.enabled = false;
			}
			
			NGUITools.SetActive(Custom.offButton, false);
			NGUITools.SetActive(Custom.onButton, false);
			
			// Surprise cover only for flagged skins above the player's level.
			if (surprise[itemOrder] && int.Parse(Loader.levelCurrentLabel.text) < levelRequired[itemOrder])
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
			
			if (!Custom.levelBoostAnimation.isPlaying)
			{
				NGUITools.SetActive(Custom.levelBoostMenu, false);
			}
			
			// Owned skins: the equipped non-zero one and index 0 get the on button, whatever is
			// equipped; any other owned skin gets the off button.
			if (itemOrder == itemInit && itemOrder != 0)
			{
				NGUITools.SetActive(Custom.onButton, true);
				NGUITools.SetActive(Custom.offButton, false);
			}
			else if (itemOrder == 0)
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
