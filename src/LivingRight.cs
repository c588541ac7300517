/*
 * Runs a browse-and-buy carousel for one customizable item slot, with items priced in coins or
 * diamonds and gated by player level, and shows the current item as a prefab under Parent. Create
 * sets the item count and spawns the saved choice. Next and Previous move the static index and
 * redraw through Destroy then Show. Purchase, Unlock and ButtonOff all finish in ItemPurchased,
 * which writes ownership, selection and seen flags to PlayerPrefs and then calls Init to reload
 * the saved choice and redraw.
 */
using UnityEngine;

public class LivingRight : MonoBehaviour {

	
	/// <summary>
	/// Index of the item on display; static, so every instance of this class shares it.
	/// </summary>
	public static int itemOrder;
	/// <summary>
	/// Saved selection read by Init; Show compares itemOrder with it to single out the equipped
	/// item.
	/// </summary>
	private int			itemInit;
	
	public GameObject	Parent;
	private GameObject	Prefab;
	
	/// <summary>
	/// Set from levelRequired.Length in Create, and every per-item array is indexed by itemOrder,
	/// so all arrays need at least this many entries.
	/// </summary>
	public static int 	items;
	public int [] 		priceCoin;
	public int [] 		priceDiamond;
	public int [] 		priceUnlock;
	
	public int [] 		levelRequired;
	public float [] 	levelBoost;
	
	/* Creation de l'objet */
	public void Create () {
		
		items  = levelRequired.Length;
		
		// Spawns the saved item only when nothing is shown yet; later redraws go through Destroy
		// and Show.
		if (Prefab == null) {
			
			Prefab = NGUITools.AddChild (
			                             Parent,
			                             Resources.Load("Custom/Living/Right/Right_"+PlayerPrefs.GetInt ("Living_Custom_RightInit")) as GameObject
			                             );
		}
	}
	
	public void Init () {
		// An unset key reads as 0, so a fresh save starts on item 0.
		itemInit  = PlayerPrefs.GetInt ("Living_Custom_RightInit");
		itemOrder = itemInit;
		
		Destroy ();
		Show ();
	}
	
	
	public void Next () {
		
		Destroy ();
		
		// Wraps past the last item to 1, not 0; with items 5, index 4 clamps to 5, which is >= 5,
		// so it becomes 1.
		itemOrder = Mathf.Clamp ( itemOrder + 1, 0, items);
		
		if (itemOrder >= items) {
			itemOrder = 1;
		}
		
		Show ();
	}
	
	
	public void Previous () {
		
		Destroy ();
		
		// Wraps from 1 to the last index; with items 5, index 1 clamps to 0 and becomes 4, so
		// index 0 is reached only through ButtonOff or a saved selection.
		itemOrder = Mathf.Clamp ( itemOrder - 1, 0, items);
		
		if (itemOrder <= 0) {
			itemOrder = items - 1;
		}
		
		Show ();
	}
	
	
	public void Purchase () {
		
		// An owned item (flag 1) is not charged again; the else branch only re-selects it.
		if (PlayerPrefs.GetInt ("Living_Custom_Right"+itemOrder) != 1) {
			
			// int.Parse throws if the level label is not an integer; below the required level, the
			// unlock menu is filled instead.
			if (int.Parse (Loader.levelCurrentLabel.text) >= levelRequired [itemOrder]) {
				
				// A coin price of 0 marks a gem-only item. If the coins are short, nothing is
				// bought.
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
		
		// Spends priceUnlock diamonds and skips the level check; with too few diamonds, nothing
		// happens.
		if (Loader.diamonds >= priceUnlock[itemOrder]) {
			
			Loader.diamondsSubstract = priceUnlock[itemOrder];
			Loader.DiamondsImmediate ();
			
			ItemPurchased ();
		}
	}
	
	public void ButtonOff () {
		// Records item 0 as owned and selected through ItemPurchased.
		itemOrder = 0;
		
		ItemPurchased ();
	}
	
	/* Ouvre le menu Unlock */
	void OpenUnlockMenu () {
		if (Loader.diamonds < priceUnlock[itemOrder]) {
			NGUITools.SetActive (Custom.unlockNoDiamond, true);
		}
		else {
			NGUITools.SetActive (Custom.unlockNoDiamond, false);
		}
		
		// Copies the requirement that Show last wrote for this item.
		Loader.unlockMenuLevelRequiredLabel.text = Custom.levelRequiredLabel.text;	
		Loader.unlockMenuPriceLabel.text = priceUnlock[itemOrder].ToString ("#,##0");
	}
	
	/* Lorsque l'item est acheté */
	void ItemPurchased () {
		
		// Only on first ownership: raises homeDesigner by one and adds this item's boost to the
		// saved Level_Boost, e.g. 1.5 plus 0.5 saves 2.
		if (PlayerPrefs.GetInt ("Living_Custom_Right"+itemOrder) == 0) {
			PlayerPrefs.SetInt    ("homeDesigner", PlayerPrefs.GetInt ("homeDesigner")+1);
			PlayerPrefs.SetFloat  ("Level_Boost",  LevelManager.boost + levelBoost[itemOrder]);
			
			
			if (levelBoost[itemOrder] != 0) {
				ActiveAnimation.Play (Custom.levelBoostAnimation, "Boost_Purchase", AnimationOrTween.Direction.Forward, AnimationOrTween.EnableCondition.EnableThenPlay, AnimationOrTween.DisableCondition.DisableAfterForward);
			}
		}
		
		PlayerPrefs.SetInt ("Living_Custom_Right"+itemOrder, 1);
		PlayerPrefs.SetInt ("Living_Custom_RightInit", itemOrder);
		PlayerPrefs.SetInt ("Living_Notifs_Right"+itemOrder, 1);
		
		LevelManager.GetBoostValue ();
		
		// Init rereads the selection key just written, so itemInit matches itemOrder and Show
		// draws the equipped state.
		Init ();
		
		AnimationManager.animationManager.Purchase ();
	}
	
	/* Destruction de l'objet */
	public void Destroy () {
		
		NGUITools.Destroy (Prefab);
		// Releases assets left unreferenced by the removed prefab.
		Resources.UnloadUnusedAssets ();
	}
	
	/* Affichage de l'objet */
	void Show () {
		
		Prefab =  NGUITools.AddChild (
		                              Parent,
		                              Resources.Load("Custom/Living/Right/Right_"+itemOrder) as GameObject
		                              );
		
		
		if (PlayerPrefs.GetInt ("Living_Custom_Right"+itemOrder) == 0) {
			
			// The coin warning applies only to coin-priced items; otherwise the diamond price is
			// checked.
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
			
			
			// The first view of a reachable, unseen item sets its seen flag, refreshes
			// notifications and shows the new label once.
			if (int.Parse (Loader.levelCurrentLabel.text) >= levelRequired [itemOrder]
			    
			    && PlayerPrefs.GetInt ("Living_Notifs_Right"+itemOrder) == 0) {
				
				PlayerPrefs.SetInt ("Living_Notifs_Right"+itemOrder, 1);
				NotifsManager.notifs.InitRightLivingNotifs ();
				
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
			Custom.diamondIcon.enabled  = false;
			Custom.coinIcon.enabled     = false;
			
			NGUITools.SetActive (Custom.levelRequiredButton, false);
			
			NGUITools.SetActive (Custom.customNoDiamond, false);
			NGUITools.SetActive (Custom.customNoCoin, false);
			
			if (!Custom.levelBoostAnimation.isPlaying) {
				NGUITools.SetActive (Custom.levelBoostMenu, false);
			}
			
			
			// The equipped nonzero item shows onButton, other owned items show offButton, and item
			// 0 shows neither.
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
