/*
 * Lets the player browse, buy and equip glasses by index into the parallel price, level, surprise
 * and boost arrays, with ownership, the equipped index and the seen-as-new flag stored in
 * PlayerPrefs under keys ending in that index. Start must run first, since it sets items and
 * spawns the equipped model. Next, Previous and Init swap the shown model through Destroy and
 * Show, and every purchase path ends in ItemPurchased, which saves and calls Init to redraw.
 */
using UnityEngine;

public class DressingGlasses : MonoBehaviour
{
	public static int	itemOrder;
	
	/// <summary>
	/// Equipped index, read in Init; Show compares against it to choose the on or off button.
	/// </summary>
	private int			itemInit;
	private GameObject	prefab;
	/// <summary>
	/// Count from levelRequired.Length; every other per-item array is indexed the same way, so each
	/// needs at least this many entries.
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
		// Owned items get a requirement of 0 so every later level check passes for them.
		for (int i = 0; i < levelRequired.Length; i++)
		{
			if (PlayerPrefs.GetInt("Character_Custom_Glass" + i) == 1)
			{
				levelRequired[i] = 0;
			}
		}
		
		if (prefab == null)
		{
			prefab = NGUITools.AddChild(parent, Resources.Load("Character/Glass/Glass" + PlayerPrefs.GetInt("Character_Custom_GlassInit")) as GameObject);
		}
	}
	
	public void Init ()
	{
		itemInit = PlayerPrefs.GetInt("Character_Custom_GlassInit");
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
		
		// Wraps to 1, not 0: with items 5, index 4 clamps to 5, which is >= 5, so it becomes 1.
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
		
		// With items 5, index 1 becomes 0 and wraps to 4, so browsing never shows index 0; only
		// ButtonOff or an equipped 0 does.
		itemOrder = Mathf.Clamp(itemOrder - 1, 0, items);
		
		if (itemOrder <= 0)
		{
			itemOrder = items - 1;
		}
		
		Show();
	}
	
	/// <summary>
	/// Already-owned items just get equipped; otherwise an item with a coin price is paid in coins,
	/// and only one whose coin price is zero is paid in diamonds.
	/// </summary>
	public void Purchase ()
	{
		if (PlayerPrefs.GetInt("Character_Custom_Glass" + itemOrder) != 1)
		{
			if (int.Parse(Loader.levelCurrentLabel.text) >= levelRequired[itemOrder])
			{
				// An unaffordable coin-priced item matches neither branch, so the press does
				// nothing.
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
		// No level check here: paying priceUnlock in diamonds buys a locked item.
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
		
		// Relies on Show having written this item's requirement text, which it does only when the
		// level is too low, the same case that leads here.
		Loader.unlockMenuLevelRequiredLabel.text = Custom.levelRequiredLabel.text;
		Loader.unlockMenuPriceLabel.text = priceUnlock[itemOrder].ToString("#,##0");
	}
	
	void ItemPurchased ()
	{
		NGUITools.SetActive(Custom.surprise, false);
		
		// Tested before the item is marked owned below, so the fashion count and Level_Boost grow
		// only on the first purchase.
		if (PlayerPrefs.GetInt("Character_Custom_Glass" + itemOrder) == 0)
		{
			PlayerPrefs.SetInt("fashion", PlayerPrefs.GetInt("fashion") + 1);
			PlayerPrefs.SetFloat("Level_Boost", LevelManager.boost + levelBoost[itemOrder]);
			
			if (levelBoost[itemOrder] != 0)
			{
				ActiveAnimation.Play(Custom.levelBoostAnimation, "Boost_Purchase", AnimationOrTween.Direction.Forward, AnimationOrTween.EnableCondition.EnableThenPlay, AnimationOrTween.DisableCondition.DisableAfterForward);
			}
		}
		
		PlayerPrefs.SetInt("Character_Custom_Glass" + itemOrder, 1);
		PlayerPrefs.SetInt("Character_Custom_GlassInit", itemOrder);
		
		PlayerPrefs.SetInt("Notifs_Glass" + itemOrder, 1);
		levelRequired[itemOrder] = 0;
		
		LevelManager.GetBoostValue();
		// Init re-reads the equipped index just saved, so Show redraws this item as owned.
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
		prefab = NGUITools.AddChild(parent, Resources.Load("Character/Glass/Glass" + itemOrder) as GameObject);
		
		if (PlayerPrefs.GetInt("Character_Custom_Glass" + itemOrder) == 0)
		{
			// The diamond warning is tested only when the coin warning is not shown.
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
			
			// Shows the new label once per item: the flag is saved at once and the glasses
			// notifications refreshed.
			if (int.Parse(Loader.levelCurrentLabel.text) >= levelRequired[itemOrder] && PlayerPrefs.GetInt("Notifs_Glass" + itemOrder) == 0)
			{
				Custom.itemNewLabel.enabled = true;
				PlayerPrefs.SetInt("Notifs_Glass" + itemOrder, 1); //To notify this item is not new anymore
				NotifsManager.notifs.InitGlassesNotifs(); //To stop notification on glasses button
			}
			else
			{
				Custom.itemNewLabel.enabled = false;
			}
			
			NGUITools.SetActive(Custom.offButton, false);
			NGUITools.SetActive(Custom.onButton, false);
			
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
			
			// The equipped non-zero index shows the on button; index 0 and owned unequipped items
			// show the off button.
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
