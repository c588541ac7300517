/*
 * Lets the player browse, buy and select left-side variants, one prefab at a time under Parent,
 * loaded from Resources by index. Create sizes the list and shows the saved item. Init, Next and
 * Previous destroy the current prefab and call Show, which rebuilds the shared Custom UI for
 * itemOrder. A successful Purchase, or any Unlock or ButtonOff, ends in ItemPurchased, which saves
 * ownership and the selection in PlayerPrefs and reruns Init.
 */
using UnityEngine;

public class LivingLeft : MonoBehaviour{

	/// <summary>
	/// Static, so every instance shares the browsed index; 0 is the slot ButtonOff selects, and
	/// browsing skips it.
	/// </summary>
	public static int itemOrder;
	private int itemInit;
	public GameObject Parent;
	private GameObject Prefab;
	/// <summary>
	/// Set by Create from levelRequired.Length, so Create must run before Next or Previous, and
	/// every per-slot array must be at least this long.
	/// </summary>
	public static int items;
	public int[]priceCoin;
	public int[]priceDiamond;
	public int[]priceUnlock;
	public int[]levelRequired;
	public float[]levelBoost;

		public void Create(){

		items = levelRequired.Length;

		if(Prefab == null){

			Prefab = NGUITools.AddChild(Parent, Resources.Load("Custom/Living/Left/Left_" + PlayerPrefs.GetInt("Living_Custom_LeftInit")) as GameObject);
		}

		}

	public void Init(){
		itemInit = PlayerPrefs.GetInt("Living_Custom_LeftInit");
		itemOrder = itemInit;
		Destroy();
		Show();
	}

	public void Next(){		
		Destroy();
		// With items = 5, itemOrder 4 becomes 5, which is not below items, so it wraps to 1 rather
		// than 0.
		itemOrder = Mathf.Clamp(itemOrder + 1, 0, items);
		if(itemOrder >= items){
			itemOrder = 1;
		}
		Show();

	}

	public void Previous(){
		Destroy();
		// With items = 5, itemOrder 1 becomes 0 and wraps to 4.
		itemOrder = Mathf.Clamp(itemOrder - 1, 0, items);
		if(itemOrder <= 0){
			itemOrder = items - 1;
		}
		Show();

	}


	/// <summary>
	/// An owned slot is just reselected. An unowned slot needs the level parsed from the label
	/// text; priceCoin is charged when nonzero, priceDiamond only when priceCoin is zero, and a
	/// short balance does nothing.
	/// </summary>
	public void Purchase(){

		if(PlayerPrefs.GetInt("Living_Custom_Left" + itemOrder) != 1){		
			if(int.Parse(Loader.levelCurrentLabel.text) >= levelRequired[itemOrder]){			
				if(Loader.coins >= priceCoin[itemOrder] && priceCoin[itemOrder] != 0){
					Loader.coinsSubstract = priceCoin[itemOrder];
					Loader.CoinsImmediate();
					ItemPurchased();				
				}
				else if(priceCoin[itemOrder] == 0 && Loader.diamonds >= priceDiamond[itemOrder]){
					Loader.diamondsSubstract = priceDiamond[itemOrder];					
					Loader.DiamondsImmediate();
					ItemPurchased();
				}

			}
			else{
				OpenUnlockMenu();
			}
		}
		else{
			ItemPurchased();
		}

	}

	/// <summary>
	/// Pays priceUnlock in diamonds and skips the levelRequired check; too few diamonds does
	/// nothing.
	/// </summary>
	public void Unlock(){
		if(Loader.diamonds >= priceUnlock[itemOrder]){
			Loader.diamondsSubstract = priceUnlock[itemOrder];
			Loader.DiamondsImmediate();
			ItemPurchased();
		}

	}

	/// <summary>
	/// Goes through the purchase path, so slot 0 becomes the saved selection and on first use also
	/// adds levelBoost[0].
	/// </summary>
	public void ButtonOff(){
		itemOrder = 0;
		ItemPurchased();

	}

	void OpenUnlockMenu(){		
		if(Loader.diamonds < priceUnlock[itemOrder]){
			NGUITools.SetActive(Custom.unlockNoDiamond, true);	
		}
		else{
			NGUITools.SetActive(Custom.unlockNoDiamond, false);				
		}
		// Copies the text Show last wrote for this itemOrder, so Show must have run first.
		Loader.unlockMenuLevelRequiredLabel.text = Custom.levelRequiredLabel.text;
		// Adds group separators, e.g. 12500 shows as 12,500 where the culture uses commas.
		Loader.unlockMenuPriceLabel.text = priceUnlock[itemOrder].ToString("#,##0");
	}

	void ItemPurchased(){

	// The homeDesigner count and boost are added only on the first purchase of a slot, so selecting it
	// again never stacks the boost.
	if(PlayerPrefs.GetInt("Living_Custom_Left" + itemOrder) == 0){
		PlayerPrefs.SetInt("homeDesigner", (PlayerPrefs.GetInt("homeDesigner") + 1));
		PlayerPrefs.SetFloat("Level_Boost", LevelManager.boost + levelBoost[itemOrder]);
			if(levelBoost[itemOrder] != 0){
				ActiveAnimation.Play(Custom.levelBoostAnimation, "Boost_Purchase", AnimationOrTween.Direction.Forward, AnimationOrTween.EnableCondition.EnableThenPlay, AnimationOrTween.DisableCondition.DisableAfterForward);
			}
		}

	// Written after the first-purchase check; writing it earlier would make that check always
	// fail.
	PlayerPrefs.SetInt("Living_Custom_Left" + itemOrder, 1);
	PlayerPrefs.SetInt("Living_Custom_LeftInit", itemOrder);
	PlayerPrefs.SetInt("Living_Notifs_Left" + itemOrder, 1);
	LevelManager.GetBoostValue();	
	Init();	
	AnimationManager.animationManager.Purchase();
	}

	public void Destroy(){
		NGUITools.Destroy(Prefab);
		Resources.UnloadUnusedAssets();		
	}

	void Show(){
		Prefab = NGUITools.AddChild(Parent, Resources.Load("Custom/Living/Left/Left_" + itemOrder) as GameObject);


		// Unowned: show price, warnings and level gate, hide on/off. Owned: hide purchase UI and
		// pick on or off.
		if(PlayerPrefs.GetInt("Living_Custom_Left" + itemOrder) == 0){

			if(Loader.coins < priceCoin[itemOrder] && priceCoin[itemOrder] != 0){
				NGUITools.SetActive(Custom.customNoCoin, true);
				NGUITools.SetActive(Custom.customNoDiamond, false);
			}
			else if(Loader.diamonds < priceDiamond[itemOrder]){
				NGUITools.SetActive(Custom.customNoCoin, false);
				NGUITools.SetActive(Custom.customNoDiamond, true);
			}
			else{
				NGUITools.SetActive(Custom.customNoCoin, false);
				NGUITools.SetActive(Custom.customNoDiamond, false);
			}


			Custom.priceLabel.enabled = true;
			NGUITools.SetActive(Custom.purchaseButton, true);

				if(levelBoost[itemOrder] != 0){
					NGUITools.SetActive(Custom.levelBoostMenu, true);
					Custom.levelBoostLabel.text = "+" + levelBoost[itemOrder];
				}
				else if(!Custom.levelBoostAnimation.isPlaying){
					NGUITools.SetActive(Custom.levelBoostMenu, false);
				}

			if(priceCoin[itemOrder] == 0){
		 		Custom.priceLabel.text = priceDiamond[itemOrder].ToString("#,##0");
				Custom.diamondIcon.enabled = true;
				Custom.coinIcon.enabled = false;
			}
			else{
				Custom.priceLabel.text = priceCoin[itemOrder].ToString("#,##0");
				Custom.diamondIcon.enabled = false;
				Custom.coinIcon.enabled = true;

			}
			if(int.Parse(Loader.levelCurrentLabel.text) >= levelRequired[itemOrder]){
				NGUITools.SetActive(Custom.levelRequiredButton, false);
			}
			else{
				NGUITools.SetActive(Custom.levelRequiredButton, true);
				Custom.levelRequiredLabel.text = levelRequired[itemOrder].ToString();
			}

			// The new label shows once: the first view at or above the required level sets the
			// notif flag.
			if(int.Parse(Loader.levelCurrentLabel.text) >= levelRequired[itemOrder] && PlayerPrefs.GetInt("Living_Notifs_Left" + itemOrder) == 0){
				PlayerPrefs.SetInt("Living_Notifs_Left" + itemOrder, 1);
				NotifsManager.notifs.InitLeftLivingNotifs();
				Custom.itemNewLabel.enabled = true;
			}
			else{
				Custom.itemNewLabel.enabled = false;
			}
		
			
			NGUITools.SetActive(Custom.offButton, false);		
			NGUITools.SetActive(Custom.onButton, false);
		}
		else{
			Custom.priceLabel.enabled = false;
			NGUITools.SetActive(Custom.purchaseButton, false);
			Custom.itemNewLabel.enabled = false;
			Custom.diamondIcon.enabled = false;
			Custom.coinIcon.enabled = false;		
			NGUITools.SetActive(Custom.levelRequiredButton, false);
			NGUITools.SetActive(Custom.customNoDiamond, false);
			NGUITools.SetActive(Custom.customNoCoin, false);

			if(!Custom.levelBoostAnimation.isPlaying){
				NGUITools.SetActive(Custom.levelBoostMenu, false);
			}

			// On marks the current selection, off any other owned slot; slot 0 gets neither.
			if(itemOrder == itemInit && itemOrder != 0){
				NGUITools.SetActive(Custom.onButton, true);
				NGUITools.SetActive(Custom.offButton, false);
				}	
			else if(itemOrder == 0){
				NGUITools.SetActive(Custom.onButton, false);
				NGUITools.SetActive(Custom.offButton, false);
			}
			else{
				NGUITools.SetActive(Custom.onButton, false);
				NGUITools.SetActive(Custom.offButton, true);
			}


		}

	}
}
