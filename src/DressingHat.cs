/*
 * Runs the hat shop: each hat is an index into the parallel price, level, surprise and boost
 * arrays, and PlayerPrefs keys ending in that index record whether it is owned and already seen,
 * beside one key for the equipped hat. Start sets items and spawns the equipped model, so it must
 * precede browsing. Next and Previous step the static itemOrder and rebuild the view through
 * Destroy then Show; Purchase, Unlock and ButtonOff save through ItemPurchased, which ends by
 * calling Init.
 */
using UnityEngine;

public class DressingHat : MonoBehaviour
{
	public static int	itemOrder;

	private int			itemInit;
	private GameObject	prefab;
	/// <summary>
	/// Set from levelRequired.Length in Start; the other per-item arrays are read at the same
	/// indices.
	/// </summary>
	public static int	items;
	
	public GameObject	parent;
	
	public int[]		priceCoin;
	public int[] 		priceDiamond;
	public int[]		priceUnlock;
	public int[]		levelRequired;
	public bool[]		surprise;
	public float[]		levelBoost;

	public void Start ()
	{
		items = levelRequired.Length;
		// Owned hats get a requirement of 0, so level checks pass for them.
		for (int i = 0; i < levelRequired.Length; i++)
		{
			if (PlayerPrefs.GetInt("Character_Custom_Hat" + i) == 1)
			{
				levelRequired[i] = 0;
			}
		}
		
		if (prefab == null)
		{
			prefab = NGUITools.AddChild(parent, Resources.Load("Character/Hat/Hat" + PlayerPrefs.GetInt("Character_Custom_HatInit")) as GameObject);
		}
	}
	
	public void Init ()
	{
		itemInit = PlayerPrefs.GetInt("Character_Custom_HatInit");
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
		
		// Trace with items 4: index 3 clamps to 4, which is >= 4, so it wraps to 1 rather than 0.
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
		
		itemOrder = Mathf.Clamp(itemOrder - 1, 0, items);
		
		// Index 1 drops to 0 and wraps to items - 1, so stepping never displays index 0.
		if (itemOrder <= 0)
		{
			itemOrder = items - 1;
		}
		
		Show();
	}
	
	/// <summary>
	/// Owned hats are only equipped; otherwise a hat with a coin price is paid in coins, and one
	/// whose coin price is zero in diamonds.
	/// </summary>
	public void Purchase ()
	{
		if (PlayerPrefs.GetInt("Character_Custom_Hat" + itemOrder) != 1)
		{
			// The level is parsed from the label's text, so int.Parse throws if it isn't a whole
			// number.
			if (int.Parse(Loader.levelCurrentLabel.text) >= levelRequired[itemOrder])
			{
				// Coin price takes precedence; with a nonzero coin price and too few coins nothing
				// is bought.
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
				// Only prepares the unlock menu; the diamond payment happens in Unlock.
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
		// Buys without checking the level, charging the unlock price in diamonds.
		if (Loader.diamonds >= priceUnlock[itemOrder])
		{
			Loader.diamondsSubstract = priceUnlock[itemOrder];
			Loader.DiamondsImmediate();
			ItemPurchased();
		}
	}
	
	public void ButtonOff ()
	{
		// Index 0 goes through the normal purchase path, so it is saved as owned and equipped.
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
		
		// Copies text Show writes only for a hat above the player's level, which is exactly when
		// Purchase opens this menu.
		Loader.unlockMenuLevelRequiredLabel.text = Custom.levelRequiredLabel.text;
		Loader.unlockMenuPriceLabel.text = priceUnlock[itemOrder].ToString("#,##0");
	}
	
	void ItemPurchased ()
	{
		NGUITools.SetActive(Custom.surprise, false);
		
		// Must run before the owned flag is set below; otherwise the fashion count and the boost
		// would never be added.
		if (PlayerPrefs.GetInt("Character_Custom_Hat" + itemOrder) == 0)
		{
			PlayerPrefs.SetInt("fashion", PlayerPrefs.GetInt("fashion") + 1);
			PlayerPrefs.SetFloat("Level_Boost", LevelManager.boost + levelBoost[itemOrder]);
			
			if (levelBoost[itemOrder] != 0)
			{
				ActiveAnimation.Play(Custom.levelBoostAnimation, "Boost_Purchase", AnimationOrTween.Direction.Forward, AnimationOrTween.EnableCondition.EnableThenPlay, AnimationOrTween.DisableCondition.DisableAfterForward);
			}
		}
		
		PlayerPrefs.SetInt("Character_Custom_Hat" + itemOrder, 1);
		PlayerPrefs.SetInt("Character_Custom_HatInit", itemOrder);
		
		PlayerPrefs.SetInt("Notifs_Hat" + itemOrder, 1);
		levelRequired[itemOrder] = 0;
		
		LevelManager.GetBoostValue();
		Init();
		
		AnimationManager.animationManager.Purchase();
	}
	
	
	void Destroy ()
	{
		NGUITools.Destroy(prefab);
		Resources.UnloadUnusedAssets();
	}
	
	void Show ()
	{
		prefab = NGUITools.AddChild(parent, Resources.Load("Character/Hat/Hat" + itemOrder) as GameObject);
		
		if (PlayerPrefs.GetInt("Character_Custom_Hat" + itemOrder) == 0)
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
			
			// First sight of an unlocked hat: the new label shows once, then the seen flag and hat
			// notifications are updated.
			if (int.Parse(Loader.levelCurrentLabel.text) >= levelRequired[itemOrder] && PlayerPrefs.GetInt("Notifs_Hat" + itemOrder) == 0)
			{
				Custom.itemNewLabel.enabled = true;
				PlayerPrefs.SetInt("Notifs_Hat" + itemOrder, 1); //To notify this item is not new anymore
				NotifsManager.notifs.InitHatNotifs(); //To stop notification on hat button
			}
			else
			{
				Custom.itemNewLabel.enabled = false;
			}
			
			NGUITools.SetActive(Custom.offButton, false);
			NGUITools.SetActive(Custom.onButton, false);
			
			// Surprise cover is shown only for flagged hats the player's level does not yet reach.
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
			
			// Owned hats: the equipped one, unless it is index 0, gets the on button; the rest,
			// index 0 included, get the off button.
			if (itemOrder == itemInit && itemOrder != 0)
			{
				NGUITools.SetActive(Custom.onButton, true);
				NGUITools.SetActive(Custom.offButton, false);
			}
			else if (itemOrder == 0)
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
