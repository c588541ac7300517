/*
 * Lets the player browse, buy and select one item at a time for a single customizable slot,
 * charging coins or diamonds and checking the player level, and shows the current item as a prefab
 * under Parent. Create records the item count and spawns the saved choice. Next and Previous step
 * the shared static index, and each redraw goes through Destroy then Show. Every successful
 * Purchase, Unlock or ButtonOff ends in ItemPurchased, which saves the ownership, selection and
 * seen flags to PlayerPrefs and calls Init to redraw from the saved selection.
 */
using UnityEngine;

public class LivingSky : MonoBehaviour {

	
	/// <summary>
	/// Shared by all instances, since it is static; indexes every per-item array.
	/// </summary>
	public static int itemOrder;
	/// <summary>
	/// Selected index as saved in PlayerPrefs; Show treats itemOrder == itemInit as equipped.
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
		
		// Next and Previous wrap using items, so Create must run first.
		items  = levelRequired.Length;
		
		if (Prefab == null) {
			
			Prefab = NGUITools.AddChild (
			                             Parent,
			                             Resources.Load("Custom/Living/Sky/Sky_"+PlayerPrefs.GetInt ("Living_Custom_SkyInit")) as GameObject
			                             );
		}
	}
	
	public void Init () {
		// A missing key yields 0, selecting item 0.
		itemInit  = PlayerPrefs.GetInt ("Living_Custom_SkyInit");
		itemOrder = itemInit;
		
		// Destroy before Show keeps a single item prefab under Parent.
		Destroy ();
		Show ();
	}
	
	
	public void Next () {
		
		Destroy ();
		
		// With items 4, index 3 clamps to 4, which is >= 4, so it wraps to 1, skipping 0.
		itemOrder = Mathf.Clamp ( itemOrder + 1, 0, items);
		
		if (itemOrder >= items) {
			itemOrder = 1;
		}
		
		Show ();
	}
	
	
	public void Previous () {
		
		Destroy ();
		
		// With items 4, index 1 clamps to 0, which is <= 0, so it wraps to 3.
		itemOrder = Mathf.Clamp ( itemOrder - 1, 0, items);
		
		if (itemOrder <= 0) {
			itemOrder = items - 1;
		}
		
		Show ();
	}
	
	
	public void Purchase () {
		
		// An already owned item is only re-selected, at no cost.
		if (PlayerPrefs.GetInt ("Living_Custom_Sky"+itemOrder) != 1) {
			
			// Below the required level, nothing is charged and the unlock menu is prepared
			// instead.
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
		
		// A diamond unlock bypasses the level requirement.
		if (Loader.diamonds >= priceUnlock[itemOrder]) {
			
			Loader.diamondsSubstract = priceUnlock[itemOrder];
			Loader.DiamondsImmediate ();
			
			ItemPurchased ();
		}
	}
	
	public void ButtonOff () {
		// Index 0 is recorded as owned and selected.
		itemOrder = 0;
		
		ItemPurchased ();
	}
	
	/* Ouvre le menu Unlock */
	void OpenUnlockMenu () {
		// Shows the warning when diamonds cannot cover the unlock price.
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
		
		// The homeDesigner count and Level_Boost change only when the ownership flag is still 0.
		if (PlayerPrefs.GetInt ("Living_Custom_Sky"+itemOrder) == 0) {
			PlayerPrefs.SetInt    ("homeDesigner", PlayerPrefs.GetInt ("homeDesigner")+1);
			PlayerPrefs.SetFloat  ("Level_Boost",  LevelManager.boost + levelBoost[itemOrder]);
			
			
			if (levelBoost[itemOrder] != 0) {
				ActiveAnimation.Play (Custom.levelBoostAnimation, "Boost_Purchase", AnimationOrTween.Direction.Forward, AnimationOrTween.EnableCondition.EnableThenPlay, AnimationOrTween.DisableCondition.DisableAfterForward);
			}
		}
		
		// These writes precede Init, which reads the selection key back.
		PlayerPrefs.SetInt ("Living_Custom_Sky"+itemOrder, 1);
		PlayerPrefs.SetInt ("Living_Custom_SkyInit", itemOrder);
		PlayerPrefs.SetInt ("Living_Notifs_Sky"+itemOrder, 1);
		
		LevelManager.GetBoostValue ();
		
		Init ();
		
		AnimationManager.animationManager.Purchase ();
	}
	
	/* Destruction de l'objet */
	public void Destroy () {
		
		NGUITools.Destroy (Prefab);
		// Frees assets no longer used once the prefab is gone.
		Resources.UnloadUnusedAssets ();
	}
	
	/* Affichage de l'objet */
	void Show () {
		
		Prefab =  NGUITools.AddChild (
		                              Parent,
		                              Resources.Load("Custom/Living/Sky/Sky_"+itemOrder) as GameObject
		                              );
		
		
		// Unowned items show price and shop controls; owned items show the selection buttons.
		if (PlayerPrefs.GetInt ("Living_Custom_Sky"+itemOrder) == 0) {
			
			// A coin-priced item the player cannot afford shows the coin warning first.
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
			
			
			// A coin price of 0 switches the label and icon to diamonds.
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
			
			
			// Shows the new label only on the first view after the level is reached, since the
			// seen flag is set here.
			if (int.Parse (Loader.levelCurrentLabel.text) >= levelRequired [itemOrder]
			    
			    && PlayerPrefs.GetInt ("Living_Notifs_Sky"+itemOrder) == 0) {
				
				PlayerPrefs.SetInt ("Living_Notifs_Sky"+itemOrder, 1);
				NotifsManager.notifs.InitSkyLivingNotifs ();
				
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
			
			if (!Custom.levelBoostAnimation.isPlaying) {
				NGUITools.SetActive (Custom.levelBoostMenu, false);
			}
			
			
			// onButton is shown for the equipped item unless it is 0, offButton for other owned
			// items.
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
