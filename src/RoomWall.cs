/*
 * Lets the player browse, buy and apply room wall designs, each an index into parallel price,
 * level and boost arrays. The wall is a prefab instance created as a child of Parent. Create
 * places the saved wall, while Destroy removes the current instance before Show adds the one for
 * the displayed index. Purchase and Unlock charge currency and call ItemPurchased, which records
 * ownership and the applied index and then re-runs Init to rebuild the wall and widgets.
 */
using UnityEngine;

public class RoomWall : MonoBehaviour
{
	//Item Section
	public static int itemOrder = 0;
	int itemInit = 0;
	/// <summary>
	/// Object under which every wall instance is added.
	/// </summary>
	public GameObject Parent;
	/// <summary>
	/// The wall instance currently in the scene; Destroy removes it and Show replaces it.
	/// </summary>
	GameObject Prefab;
	/// <summary>
	/// Count from levelRequired in Create; the arrays need this many entries.
	/// </summary>
	public static int items = 0;
	
	// Price Section
	public int[] priceCoin;
	public int[] priceDiamond;
	public int[] priceUnlock;
	
	// Unlock Section
	public int[] levelRequired;
	public float[] levelBoost;
	
	public void Create()
	{
		items = levelRequired.Length;
		
		// The null check keeps repeated Create calls from stacking walls.
		if(Prefab == null)
		{
			Prefab = NGUITools.AddChild(Parent, Resources.Load("Custom/Room/Wall/Wall_" + PlayerPrefs.GetInt("Room_Custom_WallInit")) as GameObject);
		}
	}
	
	public void Init()
	{
		itemInit = PlayerPrefs.GetInt("Room_Custom_WallInit");
		itemOrder = itemInit;
		
		Destroy();
		Show();
	}
	
	public void Next()
	{
		Destroy();
		// Forward wrap skips 0: with items = 4, index 3 becomes 4 and wraps to 1.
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
		// From 1 the result 0 wraps to items - 1, so 0 comes only from ButtonOff or the saved
		// index.
		itemOrder = Mathf.Clamp(itemOrder - 1, 0, items);
		if (itemOrder <= 0) 
		{ 
			itemOrder = items - 1; 
		}
		Show();
	}
	
	public void Purchase()
	{
		// Ownership is checked first, so owned walls are re-applied without any level check;
		// levelRequired is never cleared here.
		if(PlayerPrefs.GetInt("Room_Custom_Wall" + itemOrder) != 1)
		{
			if(int.Parse(Loader.levelCurrentLabel.text) >= levelRequired[itemOrder])
			{
				// A non-zero coin price means coins, and 0 means diamonds; without enough funds
				// nothing happens.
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
		// Diamonds for priceUnlock skip the level check; too few does nothing.
		if(Loader.diamonds >= priceUnlock[itemOrder])
		{
			Loader.diamondsSubstract = priceUnlock[itemOrder];
			Loader.DiamondsImmediate();
			ItemPurchased();
		}
	}
	
	public void ButtonOff()
	{
		// Applies index 0 through the purchase path.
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
		
		// Uses the requirement text Show wrote for the current index.
		Loader.unlockMenuLevelRequiredLabel.text = Custom.levelRequiredLabel.text;
		Loader.unlockMenuPriceLabel.text = priceUnlock[itemOrder].ToString("#,##0");
	}
	
	void ItemPurchased()
	{
		// Must run before the owned flag below so the homeDesigner counter and boost apply only on
		// first ownership.
		if(PlayerPrefs.GetInt("Room_Custom_Wall" + itemOrder) == 0)
		{
			PlayerPrefs.SetInt("homeDesigner", PlayerPrefs.GetInt("homeDesigner") + 1);
			PlayerPrefs.SetFloat("Level_Boost", LevelManager.boost + levelBoost[itemOrder]);
			
			if(levelBoost[itemOrder] != 0)
			{
				ActiveAnimation.Play(Custom.levelBoostAnimation, "Boost_Purchase", AnimationOrTween.Direction.Forward, AnimationOrTween.EnableCondition.EnableThenPlay, AnimationOrTween.DisableCondition.DisableAfterForward);
			}
		}
		
		PlayerPrefs.SetInt("Room_Custom_Wall" + itemOrder, 1);
		// Saved before Init, which reads it back to rebuild the wall and mark it applied.
		PlayerPrefs.SetInt("Room_Custom_WallInit", itemOrder);
		PlayerPrefs.SetInt("Room_Notifs_Wall" + itemOrder, 1);
		LevelManager.GetBoostValue();
		Init();
		AnimationManager.animationManager.Purchase();
	}
	
	/// <summary>
	/// Public, so other code can remove the wall; each Show adds a new child, so Destroy must come
	/// first, as Init, Next and Previous do.
	/// </summary>
	public void Destroy()
	{
		NGUITools.Destroy(Prefab);
		Resources.UnloadUnusedAssets();
	}
	
	void Show()
	{
		// A new instance is added on every call, and the previous one is expected to be destroyed
		// already.
		Prefab = NGUITools.AddChild(Parent, Resources.Load("Custom/Room/Wall/Wall_" + itemOrder) as GameObject);
		
		if(PlayerPrefs.GetInt("Room_Custom_Wall" + itemOrder) == 0)
		{
			
			// The coin warning applies only to coin-priced walls; otherwise the diamond warning
			// tracks priceDiamond.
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
			
			// With no boost, the menu is hidden only while its purchase animation is not playing.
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
			
			// Marks the notification seen at once, so the new label shows only on the first view
			// after the level is reached.
			if(int.Parse(Loader.levelCurrentLabel.text) >= levelRequired[itemOrder] && PlayerPrefs.GetInt("Room_Notifs_Wall" + itemOrder) == 0)
			{
				PlayerPrefs.SetInt("Room_Notifs_Wall" + itemOrder, 1);
				NotifsManager.notifs.InitWallRoomNotifs();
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

			if(!Custom.levelBoostAnimation.isPlaying)
			{
				NGUITools.SetActive(Custom.levelBoostMenu, false);
			}

			// Index 0 shows neither button; only the applied non-zero wall gets the on button.
			if(itemOrder == itemInit && itemOrder != 0)
			{
				NGUITools.SetActive(Custom.onButton, true);
				NGUITools.SetActive(Custom.offButton, false);
			}
			else if(itemOrder == 0)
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
