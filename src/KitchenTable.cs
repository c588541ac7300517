/*
 * Lets the player browse, buy and select a kitchen table, saving each choice in PlayerPrefs under
 * per-index keys. Create sets the item count and spawns the saved table. Init reloads the saved
 * choice and redraws it. Next and Previous swap the shown prefab, and Show refreshes the shop
 * widgets. Purchase pays in coins or diamonds, or fills the unlock menu when the level is too low.
 * Unlock pays the unlock price instead. Purchase, Unlock and ButtonOff all end in ItemPurchased,
 * which records ownership and the selection and then calls Init to redraw.
 */
using UnityEngine;

public class KitchenTable : MonoBehaviour
{
		/// <summary>
		/// Index of the table on display. It is static, so every instance shares it.
		/// </summary>
		public static int itemOrder;
		/// <summary>
		/// Saved selection as last read by Init. Show compares itemOrder against it to choose the
		/// on or off button.
		/// </summary>
		private int itemInit;

		public GameObject Parent;
		/// <summary>
		/// Table instance currently under Parent. Destroy removes it before Show spawns the next
		/// one.
		/// </summary>
		private GameObject Prefab;

		/// <summary>
		/// Item count, set by Create from levelRequired.Length. Next and Previous rely on Create
		/// having run first.
		/// </summary>
		public static int items;
		/// <summary>
		/// These arrays are indexed by item, and each needs at least items entries. A coin price of
		/// 0 marks a diamond-priced item.
		/// </summary>
		public int[] priceCoin;
		public int[] priceDiamond;
		public int[] priceUnlock;
		public int[] levelRequired;
		public float[] levelBoost;

		public void Create ()
		{
				items = levelRequired.Length;
				
				// This guard stops repeated Create calls from spawning a second table.
				if (Prefab == null) {
						Prefab = NGUITools.AddChild (Parent, 
								Resources.Load ("Custom/Kitchen/Table/Table_" 
			+ PlayerPrefs.GetInt ("Kitchen_Custom_TableInit")) as GameObject);
				}
		}

		public void Init ()
		{
				itemInit = PlayerPrefs.GetInt ("Kitchen_Custom_TableInit");
				itemOrder = itemInit;
			
				// Destroy runs before Show so only one table prefab sits under Parent.
				Destroy ();
				Show ();
		}

		public void Next ()
		{
				Destroy ();

				// Clamp, then wrap. With items 5, index 4 becomes 5 and wraps to 1, so browsing
				// skips index 0.
				itemOrder = Mathf.Clamp ((itemOrder + 1), 0, items);
			
				if (itemOrder >= items) {
						itemOrder = 1;
				}

				Show ();
		}

		public void Previous ()
		{
				Destroy ();

				// With items 5, index 1 becomes 0 and wraps to 4. Index 0 is reached only through
				// ButtonOff or a saved selection of 0.
				itemOrder = Mathf.Clamp ((itemOrder - 1), 0, items);
			
				if (itemOrder <= 0) {
						itemOrder = items - 1;
				}

				Show ();
		}

		public void Purchase ()
		{
				// An owned table skips payment and goes straight to ItemPurchased, which selects
				// it.
				if (PlayerPrefs.GetInt ("Kitchen_Custom_Table" + itemOrder) != 1) {
			
						// The level is parsed from the current level label, so that text must hold
						// an integer.
						if (int.Parse (Loader.levelCurrentLabel.text) >= levelRequired [itemOrder]) {
				
								// Coins pay when the coin price is nonzero. For example, priceCoin
								// 0, priceDiamond 50 and 60 diamonds takes the diamond branch. If
								// neither branch can pay, nothing happens.
								if (Loader.coins >= priceCoin [itemOrder] && priceCoin [itemOrder] != 0) {
										Loader.coinsSubstract = priceCoin [itemOrder];
										Loader.CoinsImmediate ();
					
										ItemPurchased ();
								} else if (priceCoin [itemOrder] == 0 && Loader.diamonds >= priceDiamond [itemOrder]) {
										Loader.diamondsSubstract = priceDiamond [itemOrder];
										Loader.DiamondsImmediate ();
					
										ItemPurchased ();
								}	
				
						} else {
								OpenUnlockMenu ();
						}
			
				} else {
						ItemPurchased ();
				}
		}

		/// <summary>
		/// Pays the unlock price in diamonds and grants the table without the level check that
		/// Purchase applies.
		/// </summary>
		public void Unlock ()
		{
				if (Loader.diamonds >= priceUnlock [itemOrder]) {
						Loader.diamondsSubstract = priceUnlock [itemOrder];
						Loader.DiamondsImmediate ();
			
						ItemPurchased ();
				}
		}

		/// <summary>
		/// Selects index 0 and saves it through the purchase path. The first time, index 0 also
		/// counts as newly acquired there.
		/// </summary>
		public void ButtonOff ()
		{
				itemOrder = 0;

				ItemPurchased ();
		}

		private void OpenUnlockMenu ()
		{
				if (Loader.diamonds < priceUnlock [itemOrder]) {
						NGUITools.SetActive (Custom.unlockNoDiamond, true);
				} else {
						NGUITools.SetActive (Custom.unlockNoDiamond, false);
				}
		
				// Reuses the level text that Show writes to levelRequiredLabel. Show writes it
				// only when the level is too low, which is the same case that leads here.
				Loader.unlockMenuLevelRequiredLabel.text = Custom.levelRequiredLabel.text;
				// "#,##0" groups thousands, so 12500 shows as 12,500 under a comma-grouping
				// culture.
				Loader.unlockMenuPriceLabel.text = priceUnlock [itemOrder].ToString ("#,##0");
		}

		private void ItemPurchased ()
		{
				// On first acquisition only, this bumps the homeDesigner counter and adds this
				// table's boost to the saved Level_Boost. It must run before the owned flag is
				// written below, or it would never fire.
				if (PlayerPrefs.GetInt ("Kitchen_Custom_Table" + itemOrder) == 0) {
			
						PlayerPrefs.SetInt ("homeDesigner", PlayerPrefs.GetInt ("homeDesigner") + 1);
				
						PlayerPrefs.SetFloat ("Level_Boost", LevelManager.boost + levelBoost [itemOrder]);
						if (levelBoost [itemOrder] != 0) {
								ActiveAnimation.Play (Custom.levelBoostAnimation, "Boost_Purchase", 
					AnimationOrTween.Direction.Forward, 
					AnimationOrTween.EnableCondition.EnableThenPlay, 
					AnimationOrTween.DisableCondition.DisableAfterForward);
						}
				}
		
				// Marks the table owned, saves it as the selection and sets its notice flag. Init
				// then reads the selection back, so itemInit matches and Show displays the on
				// button.
				PlayerPrefs.SetInt ("Kitchen_Custom_Table" + itemOrder, 1);
				PlayerPrefs.SetInt ("Kitchen_Custom_TableInit", itemOrder);
				PlayerPrefs.SetInt ("Kitchen_Notifs_Table" + itemOrder, 1);
			
				LevelManager.GetBoostValue ();
				Init ();
		
				AnimationManager.animationManager.Purchase ();
		}

		public void Destroy ()
		{
				NGUITools.Destroy (Prefab);
				// Frees assets no longer referenced once the old prefab is gone.
				Resources.UnloadUnusedAssets ();
		}

		private void Show ()
		{
				Prefab = NGUITools.AddChild (Parent, 
						Resources.Load ("Custom/Kitchen/Table/Table_" 
			+ itemOrder) as GameObject);

				if (PlayerPrefs.GetInt ("Kitchen_Custom_Table" + itemOrder) == 0) {
						// The diamond shortage is tested only when this coin test fails.
						if (Loader.coins < priceCoin [itemOrder] && priceCoin [itemOrder] != 0) {
								NGUITools.SetActive (Custom.customNoCoin, true);
								NGUITools.SetActive (Custom.customNoDiamond, false);
						} else if (Loader.diamonds < priceDiamond [itemOrder]) {
								NGUITools.SetActive (Custom.customNoCoin, false);
								NGUITools.SetActive (Custom.customNoDiamond, true);
						} else {
								NGUITools.SetActive (Custom.customNoCoin, false);
								NGUITools.SetActive (Custom.customNoDiamond, false);
						}
			
						Custom.priceLabel.enabled = true;
						NGUITools.SetActive (Custom.purchaseButton, true);
			
						if (levelBoost [itemOrder] != 0) {
								NGUITools.SetActive (Custom.levelBoostMenu, true);
								Custom.levelBoostLabel.text = "+" + levelBoost [itemOrder].ToString ();
						} else if (!Custom.levelBoostAnimation.isPlaying) {
								NGUITools.SetActive (Custom.levelBoostMenu, false);
						}
			
						if (priceCoin [itemOrder] == 0) {
								Custom.priceLabel.text = priceDiamond [itemOrder].ToString ("#,##0");
								Custom.diamondIcon.enabled = true;
								Custom.coinIcon.enabled = false;
						} else {
								Custom.priceLabel.text = priceCoin [itemOrder].ToString ("#,##0");
								Custom.diamondIcon.enabled = false;
								Custom.coinIcon.enabled = true;
						}
			
						if (int.Parse (Loader.levelCurrentLabel.text) >= levelRequired [itemOrder]) {
								NGUITools.SetActive (Custom.levelRequiredButton, false);
						} else {
								NGUITools.SetActive (Custom.levelRequiredButton, true);
								Custom.levelRequiredLabel.text = levelRequired [itemOrder].ToString ();
						}
			
						// The new-item label appears once, because the flag is saved as 1 here and
						// later visits hide the label.
						if (int.Parse (Loader.levelCurrentLabel.text) >= levelRequired [itemOrder]
								&& PlayerPrefs.GetInt ("Kitchen_Notifs_Table" + itemOrder) == 0) {
								PlayerPrefs.SetInt ("Kitchen_Notifs_Table" + itemOrder, 1);
				
								NotifsManager.notifs.InitTableKitchenNotifs ();
								Custom.itemNewLabel.enabled = true;
						} else {
								Custom.itemNewLabel.enabled = false;
						}
			
						NGUITools.SetActive (Custom.offButton, false);
						NGUITools.SetActive (Custom.onButton, false);
			
				} else {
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
			
						// For owned tables, the saved selection shows onButton, other owned tables
						// show offButton, and index 0 shows neither.
						if (itemOrder == itemInit && itemOrder != 0) {
								NGUITools.SetActive (Custom.onButton, true);
								NGUITools.SetActive (Custom.offButton, false);	
						} else if (itemOrder == 0) {
								NGUITools.SetActive (Custom.onButton, false);
								NGUITools.SetActive (Custom.offButton, false);	
						} else {			
								NGUITools.SetActive (Custom.onButton, false);
								NGUITools.SetActive (Custom.offButton, true);	
						}
				}
		}
}
