/*
 * Runs a shop carousel of kitchen fridge variants. The shared itemOrder selects entries in the
 * price, level and boost arrays and the Fridge_ prefab shown under Parent. PlayerPrefs hold the
 * owned flags, the selected variant and the "new" notification flags per index. Create sets the
 * item count that Next and Previous need. Purchases go through Loader's currency calls into
 * ItemPurchased, which persists the result and calls Init, which redraws through Destroy and Show.
 */
using UnityEngine;

public class KitchenFridge : MonoBehaviour {
	/// <summary>
	/// Static, so every fridge instance shares one index. It is also the suffix of the Fridge_
	/// prefab path and of the PlayerPrefs keys.
	/// </summary>
	public static int itemOrder;
	private int itemInit;
	public GameObject Parent;
	
	private GameObject Prefab;
	
	public static int items;
	public int[] priceCoin;
	public int[] priceDiamond;
	public int[] priceUnlock;
	public int[] levelRequired;
	public float[] levelBoost;
	
	public void Create(){
		items = levelRequired.Length;
		
		// Builds the preview only when none exists. It shows the saved selection, and
		// PlayerPrefs.GetInt returns 0 for a missing key.
		if(Prefab == null){
			Prefab = NGUITools.AddChild(Parent, Resources.Load("Custom/Kitchen/Fridge/Fridge_" + PlayerPrefs.GetInt("Kitchen_Custom_FridgeInit")) as GameObject);
		}
	}
	
	public void Init(){
		itemInit = PlayerPrefs.GetInt("Kitchen_Custom_FridgeInit");
		itemOrder = itemInit;
		
		Destroy();
		Show();
	}
	public void Next(){
		Destroy();
		// Wraps forward to 1, not 0. With items = 4, index 3 becomes 4, which resets to 1.
		itemOrder = Mathf.Clamp(itemOrder+1,0,items);
		if(itemOrder >= items){
			itemOrder = 1;
		}
		Show();
	}
	public void Previous(){
		Destroy();
		// Wraps backward to items - 1. With items = 4, index 1 becomes 0, which resets to 3.
		itemOrder = Mathf.Clamp(itemOrder-1,0,items);
		if(itemOrder <= 0){
			itemOrder = items -1;
		}
		Show();
	}
	
	public void Purchase(){
		if(PlayerPrefs.GetInt("Kitchen_Custom_Fridge" + itemOrder) != 1){
			// The level is parsed from the label text, so that text must be an integer for
			// int.Parse to succeed.
			if(int.Parse(Loader.levelCurrentLabel.text) >= levelRequired[itemOrder]){
				if(Loader.coins >= priceCoin[itemOrder] && priceCoin[itemOrder] != 0){
					Loader.coinsSubstract	= priceCoin[itemOrder];
					Loader.CoinsImmediate();
					ItemPurchased();
				}
				else if(priceCoin[itemOrder] == 0 && Loader.diamonds >= priceDiamond[itemOrder]){
					Loader.diamondsSubstract	= priceDiamond[itemOrder];
					Loader.DiamondsImmediate();
					ItemPurchased();
				}
			}
			else
			{
				// When the level is too low, the unlock menu texts are filled in and no currency
				// is spent.
				OpenUnlockMenu();
			}
		}
		else
		{
			ItemPurchased();
		}
	}
	
	public void Unlock(){
		// Unlock charges priceUnlock diamonds and ignores levelRequired.
		if(Loader.diamonds >= priceUnlock[itemOrder]){
			Loader.diamondsSubstract	= priceUnlock[itemOrder];
			Loader.DiamondsImmediate();
			ItemPurchased();
		}
	}
	
	public void ButtonOff(){
		itemOrder = 0;
		ItemPurchased();
	}
	
	private void OpenUnlockMenu(){
		if(Loader.diamonds < priceUnlock[itemOrder]){
			NGUITools.SetActive(Custom.unlockNoDiamond, true);
		}
		else
		{
			NGUITools.SetActive(Custom.unlockNoDiamond, false);
		}
		
		// Uses the level text that Show set for this fridge, which it sets only when the level is
		// too low.
		Loader.unlockMenuLevelRequiredLabel.text = Custom.levelRequiredLabel.text;
		Loader.unlockMenuPriceLabel.text = priceUnlock[itemOrder].ToString("#,##0");
	}
	
	private void ItemPurchased(){
		// Only the first ownership increments homeDesigner and adds levelBoost to the stored
		// Level_Boost.
		if(PlayerPrefs.GetInt("Kitchen_Custom_Fridge" + itemOrder) == 0){
			PlayerPrefs.SetInt("homeDesigner", PlayerPrefs.GetInt("homeDesigner")+1);

			PlayerPrefs.SetFloat("Level_Boost", LevelManager.boost + levelBoost[itemOrder]);

			if(levelBoost[itemOrder] != 0){
				ActiveAnimation.Play(Custom.levelBoostAnimation , "Boost_Purchase", AnimationOrTween.Direction.Forward, AnimationOrTween.EnableCondition.EnableThenPlay, AnimationOrTween.DisableCondition.DisableAfterForward);
			}
		}
		
		PlayerPrefs.SetInt("Kitchen_Custom_Fridge" + itemOrder, 1);
		
		PlayerPrefs.SetInt("Kitchen_Custom_FridgeInit", itemOrder);
		PlayerPrefs.SetInt("Kitchen_Notifs_Fridge" + itemOrder, 1);
		
		LevelManager.GetBoostValue();
		
		// Init reads back the selection saved above and rebuilds the preview and the UI for it.
		Init();
		
		AnimationManager.animationManager.Purchase();
	}
	
	public void Destroy(){
		NGUITools.Destroy(Prefab);
		Resources.UnloadUnusedAssets();
	}
	
	private void Show(){
		Prefab = NGUITools.AddChild(Parent, Resources.Load("Custom/Kitchen/Fridge/Fridge_" + itemOrder) as GameObject);
		
		if(PlayerPrefs.GetInt("Kitchen_Custom_Fridge" + itemOrder) == 0){
			if(Loader.coins < priceCoin[itemOrder] && priceCoin[itemOrder] != 0){
				NGUITools.SetActive(Custom. customNoCoin , true);
				NGUITools.SetActive(Custom. customNoDiamond , false);
			}
			else if(Loader.diamonds < priceDiamond[itemOrder]){
				NGUITools.SetActive(Custom. customNoCoin , false);
				NGUITools.SetActive(Custom. customNoDiamond , true);
			}
			else{
				NGUITools.SetActive(Custom. customNoCoin , false);
				NGUITools.SetActive(Custom. customNoDiamond , false);
			}
			
			Custom.priceLabel.enabled = true;
			NGUITools.SetActive(Custom. purchaseButton , true);
			
			if(levelBoost[itemOrder] != 0){
				NGUITools.SetActive(Custom. levelBoostMenu , true);
				Custom.levelBoostLabel.text = "+" + levelBoost[itemOrder].ToString();
			}
			else if(!Custom.levelBoostAnimation.isPlaying){
				NGUITools.SetActive(Custom. levelBoostMenu , false);
			}
			
			if(priceCoin[itemOrder] == 0){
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
			
			if(int.Parse(Loader.levelCurrentLabel.text) >= levelRequired[itemOrder]){
				NGUITools.SetActive(Custom. levelRequiredButton , false);
			}else
			{
				NGUITools.SetActive(Custom. levelRequiredButton , true);
				Custom.levelRequiredLabel.text = levelRequired[itemOrder].ToString();
			}
			
			// Storing the flag here means the new label shows only on the first Show after the
			// required level is reached.
			if(int.Parse(Loader.levelCurrentLabel.text) >= levelRequired[itemOrder] && PlayerPrefs.GetInt("Kitchen_Notifs_Fridge" + itemOrder) == 0){
				PlayerPrefs.SetInt("Kitchen_Notifs_Fridge" + itemOrder, 1);
				NotifsManager.notifs.InitFridgeKitchenNotifs();
				Custom.itemNewLabel.enabled = true;
			}else{
				Custom.itemNewLabel.enabled = false;
			}
			
			NGUITools.SetActive(Custom. offButton , false);
			NGUITools.SetActive(Custom. onButton , false);
		}
		else
		{
			Custom.priceLabel.enabled = false;
			NGUITools.SetActive(Custom. purchaseButton , false);
			Custom.itemNewLabel.enabled = false;
			
			Custom.diamondIcon.enabled = false;
			Custom.coinIcon.enabled = false;
			
			NGUITools.SetActive(Custom. levelRequiredButton , false);
			
			NGUITools.SetActive(Custom. customNoDiamond , false);
			NGUITools.SetActive(Custom. customNoCoin , false);
			
			if(!Custom.levelBoostAnimation.isPlaying){
				NGUITools.SetActive(Custom. levelBoostMenu , false);
			}
			
			// Owned fridges show the on button if they are the saved selection and the off button
			// otherwise. Slot 0 shows neither.
			if(itemOrder == itemInit && itemOrder != 0){
				NGUITools.SetActive(Custom. onButton , true);
				NGUITools.SetActive(Custom. offButton , false);
			}
			else if(itemOrder == 0){
				NGUITools.SetActive(Custom. onButton , false);
				NGUITools.SetActive(Custom. offButton , false);
			}
			else
			{
				NGUITools.SetActive(Custom. onButton , false);
				NGUITools.SetActive(Custom. offButton , true);
			}	
		}
	}
}
