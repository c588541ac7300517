/*
 * Runs a browse-and-buy carousel for room shelf variants. A static index walks parallel arrays of
 * prices, required levels and boosts, and each move destroys the shown shelf and loads the prefab
 * for the new index. Show then sets the shared Custom UI to match. PlayerPrefs keys ending in the
 * index record ownership, the equipped shelf and whether it was seen. Successful purchases, Unlock
 * and ButtonOff go through ItemPurchased, which stores the choice and calls Init to redraw.
 */
using UnityEngine;

public class RoomShelf : MonoBehaviour
{
	/// <summary>
	/// Shelf index on display; static, so every RoomShelf shares it.
	/// </summary>
	public static int itemOrder;
	/// <summary>
	/// Equipped index cached by Init, compared in Show to choose the on or off button.
	/// </summary>
	int itemInit;
	
	public GameObject Parent;
	GameObject Prefab;
	
	/// <summary>
	/// Count of variants, taken from levelRequired.Length in Create; every other array is read at
	/// the same index and must cover it.
	/// </summary>
	public static int items;
	public int[] priceCoin;
	public int[] priceDiamond;
	public int[] priceUnlock;
	public int[] levelRequired;
	public float[] levelBoost;

    /// <summary>
    /// Creates the saved shelf under Parent only when no instance exists, so extra calls don't
    /// stack shelves.
    /// </summary>
    public void Create()
	{		
		items = levelRequired.Length;
		
		if (Prefab == null)
		{
			Prefab = NGUITools.AddChild(Parent, Resources.Load("Custom/Room/Shelf/Shelf_" + PlayerPrefs.GetInt("Room_Custom_ShelfInit")) as GameObject);
		}
	}
	
	/// <summary>
	/// Reads the equipped index from PlayerPrefs, which is 0 when unset, then redraws.
	/// </summary>
	public void Init()
	{
		itemInit = PlayerPrefs.GetInt("Room_Custom_ShelfInit");
		itemOrder = itemInit;
		Destroy();
		Show();
	}
	
	public void Next()
	{
		Destroy();
		
		// Example with items = 6: from 5, Clamp(6, 0, 6) gives 6, which wraps to 1; index 0 is
		// skipped and reached only through ButtonOff or a saved 0.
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
		
		// Example with items = 6: from 1, Clamp(0, 0, 6) gives 0, which wraps to 5.
		itemOrder = Mathf.Clamp(itemOrder - 1, 0, items);
		
		if (itemOrder <= 0)
		{
			itemOrder = items - 1;
		}
		
		Show();
	}
	
	/// <summary>
	/// Owned shelves are equipped directly. Unowned ones need the level parsed from
	/// Loader.levelCurrentLabel to reach levelRequired, or the unlock menu opens. A nonzero coin
	/// price is paid in coins, a zero one in diamonds. Short funds leave everything unchanged.
	/// </summary>
	public void Purchase()
	{		
		if (PlayerPrefs.GetInt("Room_Custom_Shelf" + itemOrder) != 1)
		{
			if (int.Parse(Loader.levelCurrentLabel.text) >= levelRequired[itemOrder])
			{
				if ((Loader.coins >= priceCoin[itemOrder]) && (priceCoin[itemOrder] != 0))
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
	
	/// <summary>
	/// Buys the shelf for priceUnlock diamonds, bypassing the level check in Purchase.
	/// </summary>
	public void Unlock()
	{		
		if (Loader.diamonds >= priceUnlock[itemOrder])
		{
			Loader.diamondsSubstract = priceUnlock[itemOrder];
			Loader.DiamondsImmediate();
			ItemPurchased();					
		}
	}
	
	/// <summary>
	/// Sets index 0 and stores it as the equipped shelf through ItemPurchased.
	/// </summary>
	public void ButtonOff()
	{
		itemOrder = 0;
		ItemPurchased();
	}
	
	void OpenUnlockMenu()
	{
		if (Loader.diamonds < priceUnlock[itemOrder])
		{
			NGUITools.SetActive(Custom.unlockNoDiamond, true);
		}
		
		else
		{
			NGUITools.SetActive(Custom.unlockNoDiamond, false);
		}
		
		// This reuses the label Show filled for this shelf; Purchase only gets here when the level
		// is too low, the same case in which Show sets it.
		Loader.unlockMenuLevelRequiredLabel.text = Custom.levelRequiredLabel.text;
		Loader.unlockMenuPriceLabel.text = priceUnlock[itemOrder].ToString("#,##0");
	}
	
	void ItemPurchased()
	{
		// The homeDesigner count and Level_Boost grow only on first ownership, so re-equipping
		// adds no boost.
		if (PlayerPrefs.GetInt("Room_Custom_Shelf" + itemOrder) == 0)
		{
			PlayerPrefs.SetInt("homeDesigner", PlayerPrefs.GetInt("homeDesigner") + 1);
			PlayerPrefs.SetFloat("Level_Boost", LevelManager.boost + levelBoost[itemOrder]);
			
			if (levelBoost[itemOrder] != 0)
			{
				ActiveAnimation.Play(Custom.levelBoostAnimation, "Boost_Purchase", AnimationOrTween.Direction.Forward, AnimationOrTween.EnableCondition.EnableThenPlay, AnimationOrTween.DisableCondition.DisableAfterForward);				
			}
		}
		
		// Written before Init, because Init reads ShelfInit back and redraws this shelf as owned
		// and equipped.
		PlayerPrefs.SetInt("Room_Custom_Shelf" + itemOrder, 1);
		PlayerPrefs.SetInt("Room_Custom_ShelfInit", itemOrder);
		PlayerPrefs.SetInt("Room_Notifs_Shelf" + itemOrder, 1);
		LevelManager.GetBoostValue();
		Init();
		AnimationManager.animationManager.Purchase();
	}
	
	public void Destroy()
	{
		// Show always follows in the callers, so Parent holds one shelf at a time; assets the old
		// instance used are then released.
		NGUITools.Destroy(Prefab);
		Resources.UnloadUnusedAssets();
	}
	
	void Show()
	{
		Prefab = NGUITools.AddChild(Parent, Resources.Load("Custom/Room/Shelf/Shelf_" + itemOrder) as GameObject);
		
		if (PlayerPrefs.GetInt("Room_Custom_Shelf" + itemOrder) == 0)
	    {
			// The coin warning needs a nonzero coin price the player can't cover; otherwise the
			// diamond warning shows whenever diamonds are below priceDiamond.
			if ((Loader.coins < priceCoin[itemOrder]) && (priceCoin[itemOrder] != 0))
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
			
			// Hiding waits on the boost animation being idle, so the animation ItemPurchased
			// started isn't cut off by the Init redraw.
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
			
			// The new label shows once, on the first display with the level met, after which the
			// notif flag stays set.
			if ((int.Parse(Loader.levelCurrentLabel.text) >= levelRequired[itemOrder]) && (PlayerPrefs.GetInt("Room_Notifs_Shelf" + itemOrder) == 0))
			{
				PlayerPrefs.SetInt("Room_Notifs_Shelf" + itemOrder, 1);
				NotifsManager.notifs.InitShelfRoomNotifs();
				Custom.itemNewLabel.enabled = true;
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
			
			// Owned shelves: the equipped nonzero one shows onButton, other owned ones show
			// offButton, and index 0 shows neither.
			if ((itemOrder == itemInit) && (itemOrder != 0))
			{
				NGUITools.SetActive(Custom.onButton, true);
				NGUITools.SetActive(Custom.offButton, false);
			}
			
			else if (itemOrder == 0)
			{
				NGUITools.SetActive(Custom.onButton, false);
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
