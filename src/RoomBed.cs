/*
 * Handles browsing, buying and selecting items for one customizable slot, with costs in coins or
 * diamonds and a minimum player level per item, and displays the current item as a prefab under
 * Parent. Create sets the item count and spawns the saved choice. Next and Previous change the
 * static index and redraw with Destroy then Show. Purchase, Unlock and ButtonOff finish in
 * ItemPurchased, which saves ownership, selection and seen flags in PlayerPrefs and then calls
 * Init, so the display is rebuilt from the saved choice.
 */
using UnityEngine;

public class RoomBed : MonoBehaviour {

	
	/// <summary>
	/// Static, so shared across instances; bounds every per-item array access.
	/// </summary>
	public static int itemOrder;
	/// <summary>
	/// Loaded by Init from the saved selection key; used by Show to spot the equipped item.
	/// </summary>
	private int			itemInit;
	
	public GameObject	Parent;
	private GameObject	Prefab;
	
	public static int 	items;
	public int [] 		priceCoin;
	public int [] 		priceDiamond;
	public int [] 		priceUnlock;
	
	public int [] 		levelRequired;
	public float [] 	levelBoost;
	
	/* Creation de l'objet */
	public void Create () {
		
		// Arrays indexed by itemOrder need at least levelRequired.Length entries.
		items  = levelRequired.Length;
		
		if (Prefab == null) {
			
			Prefab = NGUITools.AddChild (
			                             Parent,
			                             Resources.Load("Custom/Room/Bed/Bed_"+PlayerPrefs.GetInt ("Room_Custom_BedInit")) as GameObject
			                             );
		}
	}
	
	public void Init () {
		// Reads 0 when the key was never saved.
		itemInit  = PlayerPrefs.GetInt ("Room_Custom_BedInit");
		itemOrder = itemInit;
		
		Destroy ();
		Show ();
	}
	
	
	public void Next () {
		
		Destroy ();
		
		// With items 6, index 5 clamps to 6, which is >= 6, so it becomes 1; index 0 is skipped.
		itemOrder = Mathf.Clamp ( itemOrder + 1, 0, items);
		
		if (itemOrder >= items) {
			itemOrder = 1;
		}
		
		Show ();
	}
	
	
	public void Previous () {
		
		Destroy ();
		
		// With items 6, index 1 clamps to 0 and becomes 5.
		itemOrder = Mathf.Clamp ( itemOrder - 1, 0, items);
		
		if (itemOrder <= 0) {
			itemOrder = items - 1;
		}
		
		Show ();
	}
	
	
	public void Purchase () {
		
		// An owned item skips payment and is only selected again.
		if (PlayerPrefs.GetInt ("Room_Custom_Bed"+itemOrder) != 1) {
			
			// int.Parse throws on a non-integer level label.
			if (int.Parse (Loader.levelCurrentLabel.text) >= levelRequired [itemOrder]) {
				
				// A coin price of 0 means the item is gem-only. If the coins are short, nothing
				// is bought.
				if (Loader.coins >= priceCoin[itemOrder] && priceCoin[itemOrder] != 0) {
					
					Loader.coinsSubstract = priceCoin[itemOrder];
					Loader.CoinsImmediate ();
					
					ItemPurchased ();
				}
				
				else if (priceCoin[itemOrder] == 0 && Loader.diamonds >= priceDiamond[itemOrder]) {
					
					Loader.diamondsSubstract = priceDiamond[itemOrder];
					Loader.DiamondsImmediate ();
					
					ItemPurchased ();
				}
				
			}
			
			else {
				OpenUnlockMenu ();
			}
		}
		
		else {
			ItemPurchased ();
		}
		
	}
	
	public void Unlock () {
		
		// Pays the unlock price in diamonds instead of meeting the level.
		if (Loader.diamonds >= priceUnlock[itemOrder]) {
			
			Loader.diamondsSubstract = priceUnlock[itemOrder];
			Loader.DiamondsImmediate ();
			
			ItemPurchased ();
		}
	}
	
	public void ButtonOff () {
		// Selecting 0 goes through the same save path as a purchase.
		itemOrder = 0;
		
		ItemPurchased ();
	}
	
	/* Ouvre le menu Unlock */
	void OpenUnlockMenu () {
		// Toggles the warning against the unlock price, not the purchase price.
		if (Loader.diamonds < priceUnlock[itemOrder]) {
			NGUITools.SetActive (Custom.unlockNoDiamond, true);
		}
		else {
			NGUITools.SetActive (Custom.unlockNoDiamond, false);
		}
		
		Loader.unlockMenuLevelRequiredLabel.text = Custom.levelRequiredLabel.text;	
		Loader.unlockMenuPriceLabel.text = priceUnlock[itemOrder].ToString ("#,##0");
	}
	
	/* Lorsque l'item est acheté */
	void ItemPurchased () {
		
		// First ownership only: increments homeDesigner and adds the boost, e.g. 2 plus 0.5 saves
		// 2.5 as Level_Boost.
		if (PlayerPrefs.GetInt ("Room_Custom_Bed"+itemOrder) == 0) {
			PlayerPrefs.SetInt    ("homeDesigner", PlayerPrefs.GetInt ("homeDesigner")+1);
			PlayerPrefs.SetFloat  ("Level_Boost",  LevelManager.boost + levelBoost[itemOrder]);
			
			
			if (levelBoost[itemOrder] != 0) {
				ActiveAnimation.Play (Custom.levelBoostAnimation, "Boost_Purchase", AnimationOrTween.Direction.Forward, AnimationOrTween.EnableCondition.EnableThenPlay, AnimationOrTween.DisableCondition.DisableAfterForward);
			}
		}
		
		PlayerPrefs.SetInt ("Room_Custom_Bed"+itemOrder, 1);
		PlayerPrefs.SetInt ("Room_Custom_BedInit", itemOrder);
		PlayerPrefs.SetInt ("Room_Notifs_Bed"+itemOrder, 1);
		
		LevelManager.GetBoostValue ();
		
		// Redraws from the selection saved just above.
		Init ();
		
		AnimationManager.animationManager.Purchase ();
	}
	
	/* Destruction de l'objet */
	public void Destroy () {
		
		NGUITools.Destroy (Prefab);
		// Unloads assets that the destroyed prefab left unused.
		Resources.UnloadUnusedAssets ();
	}
	
	/* Affichage de l'objet */
	void Show () {
		
		Prefab =  NGUITools.AddChild (
		                              Parent,
		                              Resources.Load("Custom/Room/Bed/Bed_"+itemOrder) as GameObject
		                              );
		
		
		// Flag 0 means not owned yet, so the shop controls are shown.
		if (PlayerPrefs.GetInt ("Room_Custom_Bed"+itemOrder) == 0) {
			
			if (Loader.coins < priceCoin[itemOrder] && priceCoin[itemOrder] != 0) {
				NGUITools.SetActive (Custom.customNoCoin, true);
				NGUITools.SetActive (Custom.customNoDiamond, false);
			}
			else if (Loader.diamonds < priceDiamond[itemOrder]) {
				NGUITools.SetActive (Custom.customNoCoin, false);
				NGUITools.SetActive (Custom.customNoDiamond, true);
			}
			else {
				NGUITools.SetActive (Custom.customNoCoin, false);
				NGUITools.SetActive (Custom.customNoDiamond, false);
			}
			
			
			/* Bouton Purchase */
			Custom.priceLabel.enabled = true;
			NGUITools.SetActive (Custom.purchaseButton, true);
			
			
			/* Level Boost */
			if (levelBoost[itemOrder] != 0) {
				NGUITools.SetActive (Custom.levelBoostMenu, true);
				Custom.levelBoostLabel.text = "+" + levelBoost[itemOrder].ToString ();
			}
			else if (!Custom.levelBoostAnimation.isPlaying) {
				NGUITools.SetActive (Custom.levelBoostMenu, false);
			}
			
			
			// Coin price 0 marks a diamond item, so the diamond price and icon are shown.
			if (priceCoin[itemOrder] == 0) {
				Custom.priceLabel.text = priceDiamond[itemOrder].ToString ("#,##0");
				
				Custom.diamondIcon.enabled = true;
				Custom.coinIcon.enabled    = false;
			}
			else {
				Custom.priceLabel.text = priceCoin[itemOrder].ToString ("#,##0");
				
				
				Custom.diamondIcon.enabled = false;
				Custom.coinIcon.enabled    = true;
			}
			
			
			
			if (int.Parse (Loader.levelCurrentLabel.text) >= levelRequired [itemOrder]) {
				NGUITools.SetActive (Custom.levelRequiredButton, false);
			}
			
			else {
				NGUITools.SetActive (Custom.levelRequiredButton, true);
				Custom.levelRequiredLabel.text = levelRequired [itemOrder].ToString ();
			}
			
			
			// The seen flag is set on the first view after the level is reached, so the new label
			// shows only once.
			if (int.Parse (Loader.levelCurrentLabel.text) >= levelRequired [itemOrder]
			    
			    && PlayerPrefs.GetInt ("Room_Notifs_Bed"+itemOrder) == 0) {
				
				PlayerPrefs.SetInt ("Room_Notifs_Bed"+itemOrder, 1);
				NotifsManager.notifs.InitBedRoomNotifs ();
				
				Custom.itemNewLabel.enabled = true;
			}
			else {
				Custom.itemNewLabel.enabled = false;
			}
			
			
			NGUITools.SetActive (Custom.offButton, false);
			NGUITools.SetActive (Custom.onButton, false);
		}
		
		
		else {
			Custom.priceLabel.enabled = false;
			NGUITools.SetActive (Custom.purchaseButton, false);
			
			
			Custom.itemNewLabel.enabled = false;
			Custom.diamondIcon.enabled = false;
			Custom.coinIcon.enabled = false;
			
			NGUITools.SetActive (Custom.levelRequiredButton, false);
			
			NGUITools.SetActive (Custom.customNoDiamond, false);
			NGUITools.SetActive (Custom.customNoCoin, false);
			
			// The boost menu stays up while its animation runs.
			if (!Custom.levelBoostAnimation.isPlaying) {
				NGUITools.SetActive (Custom.levelBoostMenu, false);
			}
			
			
			// Item 0 never shows onButton, even when it is selected.
			if (itemOrder == itemInit && itemOrder != 0) {
				
				NGUITools.SetActive (Custom.onButton,  true);
				NGUITools.SetActive (Custom.offButton, false);
			}
			
			else if (itemOrder == 0) {
				NGUITools.SetActive (Custom.onButton,  false);
				NGUITools.SetActive (Custom.offButton, false);
			}
			
			else {
				NGUITools.SetActive (Custom.onButton,  false);
				NGUITools.SetActive (Custom.offButton, true);
			}
		}
	}
}
