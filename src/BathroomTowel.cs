/*
 * Runs a shop carousel of towel variants. An index moves through the per-item price, level and
 * boost arrays, and the matching prefab is loaded from Resources under Parent. PlayerPrefs record
 * which variants are owned, which one is selected and which have been shown as new. Create must
 * run first, because it sets the shared item count that Next and Previous wrap against. Purchase
 * and Unlock spend currency through Loader, then ItemPurchased saves the choice and calls Init,
 * which redraws through Destroy and Show and updates the shared Custom UI.
 */
using UnityEngine;

public class BathroomTowel : MonoBehaviour {
	/// <summary>
	/// Static, so every instance shares it. It indexes all the per-item arrays and is the suffix of
	/// the prefab path and of the PlayerPrefs keys.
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

		if(Prefab == null){
			Prefab = NGUITools.AddChild(Parent, Resources.Load("Custom/Bathroom/Towel/Towel_" + PlayerPrefs.GetInt("Bathroom_Custom_TowelInit")) as GameObject);
		}
	}
	
	public void Init(){
		itemInit = PlayerPrefs.GetInt("Bathroom_Custom_TowelInit");
		itemOrder = itemInit;
		
		Destroy();
		Show();
	}
	public void Next(){
		Destroy();
		// Wraps forward to 1, not 0. With items = 5, index 4 becomes 5, which is >= 5, so it
		// resets to 1.
		itemOrder = Mathf.Clamp(itemOrder+1,0,items);
		if(itemOrder >= items){
			itemOrder = 1;
		}
		Show();
	}
	public void Previous(){
		Destroy();
		// Wraps backward to items - 1. With items = 5, index 1 becomes 0 and resets to 4, so slot
		// 0 is reached only through ButtonOff or a saved selection.
		itemOrder = Mathf.Clamp(itemOrder-1,0,items);
		if(itemOrder <= 0){
			itemOrder = items -1;
		}
		Show();
	}
	
	public void Purchase(){
		if(PlayerPrefs.GetInt("Bathroom_Custom_Towel" + itemOrder) != 1){
			// The player level comes from parsing the label text, so that text must be a plain
			// integer or int.Parse throws.
			if(int.Parse(Loader.levelCurrentLabel.text) >= levelRequired[itemOrder]){
				// A non-zero coin price means the item is paid in coins, and a zero coin price
				// means it is paid in diamonds. If the player cannot afford it, nothing happens
				// here.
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
				OpenUnlockMenu();
			}
		}
		else
		{
			ItemPurchased();
		}
	}
	
	public void Unlock(){
		// Pays priceUnlock in diamonds without checking levelRequired, so the item can be owned
		// before the player reaches that level.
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
		
		// Copies the text that Show wrote for this item. Show writes it only when the level is too
		// low, the same case that leads here.
		Loader.unlockMenuLevelRequiredLabel.text = Custom.levelRequiredLabel.text;
		Loader.unlockMenuPriceLabel.text = priceUnlock[itemOrder].ToString("#,##0");
	}
	
	private void ItemPurchased(){
		// Runs only the first time an item is owned, so selecting an owned item again never adds
		// its boost to Level_Boost twice.
		if(PlayerPrefs.GetInt("Bathroom_Custom_Towel" + itemOrder) == 0){
			PlayerPrefs.SetInt("homeDesigner", PlayerPrefs.GetInt("homeDesigner")+1);

			PlayerPrefs.SetFloat("Level_Boost", LevelManager.boost + levelBoost[itemOrder]);
			
			if(levelBoost[itemOrder] != 0){
				ActiveAnimation.Play(Custom.levelBoostAnimation , "Boost_Purchase", AnimationOrTween.Direction.Forward, AnimationOrTween.EnableCondition.EnableThenPlay, AnimationOrTween.DisableCondition.DisableAfterForward);
			}
		}

		PlayerPrefs.SetInt("Bathroom_Custom_Towel" + itemOrder, 1);
		
		// The index is saved before Init runs, so Init reads it back as itemInit and the redraw
		// shows this item with its on button.
		PlayerPrefs.SetInt("Bathroom_Custom_TowelInit", itemOrder);
		PlayerPrefs.SetInt("Bathroom_Notifs_Towel" + itemOrder, 1);
		
		LevelManager.GetBoostValue();
		
		Init();

		AnimationManager.animationManager.Purchase();
	}
	
	public void Destroy(){
		NGUITools.Destroy(Prefab);
		Resources.UnloadUnusedAssets();
	}
	
	private void Show(){
		Prefab = NGUITools.AddChild(Parent, Resources.Load("Custom/Bathroom/Towel/Towel_" + itemOrder) as GameObject);

		if(PlayerPrefs.GetInt("Bathroom_Custom_Towel" + itemOrder) == 0){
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
			
			// The new marker appears only once. The first Show after the level is reached stores
			// the notification flag, and later visits hide the label.
			if(int.Parse(Loader.levelCurrentLabel.text) >= levelRequired[itemOrder] && PlayerPrefs.GetInt("Bathroom_Notifs_Towel" + itemOrder) == 0){
				PlayerPrefs.SetInt("Bathroom_Notifs_Towel" + itemOrder, 1);
				NotifsManager.notifs.InitTowelBathroomNotifs();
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
					
			// Among owned items, the saved selection gets the on button, the others get the off
			// button, and slot 0 gets neither.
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
