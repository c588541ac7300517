/*
 * Runs a shop carousel of bathroom wall variants. Next and Previous step a shared index over the
 * per-item arrays, and Show rebuilds the preview prefab and the shared Custom purchase UI for that
 * index. PlayerPrefs keys suffixed with the index hold ownership and the "new" flag, and a
 * separate key holds the selected variant. Purchase and Unlock charge coins or diamonds through
 * Loader and finish in ItemPurchased. ItemPurchased grants the one-time boost, saves the selection
 * and redraws through Init.
 */
using UnityEngine;

public class BathroomWall : MonoBehaviour {
	/// <summary>
	/// Static and shared by all instances. Both navigation and purchases read it, so it must stay
	/// below items.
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
		// Sets the wrap bound, which is the length of levelRequired. The other arrays must be at
		// least this long.
		items = levelRequired.Length;

		if(Prefab == null){
			Prefab = NGUITools.AddChild(Parent, Resources.Load("Custom/Bathroom/Wall/Wall_" + PlayerPrefs.GetInt("Bathroom_Custom_WallInit")) as GameObject);
		}
	}
	
	public void Init(){
		itemInit = PlayerPrefs.GetInt("Bathroom_Custom_WallInit");
		itemOrder = itemInit;
		
		Destroy();
		Show();
	}
	public void Next(){
		Destroy();
		// Past the end the index returns to 1. With items = 3, index 2 becomes 3, which resets to
		// 1.
		itemOrder = Mathf.Clamp(itemOrder+1,0,items);
		if(itemOrder >= items){
			itemOrder = 1;
		}
		Show();
	}
	public void Previous(){
		Destroy();
		// Below 1 the index goes to the last slot. With items = 3, index 1 becomes 0, which resets
		// to 2.
		itemOrder = Mathf.Clamp(itemOrder-1,0,items);
		if(itemOrder <= 0){
			itemOrder = items -1;
		}
		Show();
	}
	
	public void Purchase(){
		// An owned wall is not charged again and is only reselected.
		if(PlayerPrefs.GetInt("Bathroom_Custom_Wall" + itemOrder) != 1){
			if(int.Parse(Loader.levelCurrentLabel.text) >= levelRequired[itemOrder]){
				// Coins are used when priceCoin is non-zero, and diamonds are used when priceCoin
				// is zero. When the player is short, no branch runs.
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
		// Diamonds buy past the level requirement here, because levelRequired is not checked.
		if(Loader.diamonds >= priceUnlock[itemOrder]){
			Loader.diamondsSubstract	= priceUnlock[itemOrder];
			Loader.DiamondsImmediate();
			ItemPurchased();
		}
	}
	
	public void ButtonOff(){
		// Slot 0 stands for no wall. ItemPurchased saves it as the selection, and Show then shows
		// neither the on button nor the off button.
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
		
		// Relies on Show having set this label for the current item, which happens when the level
		// is below levelRequired.
		Loader.unlockMenuLevelRequiredLabel.text = Custom.levelRequiredLabel.text;
		Loader.unlockMenuPriceLabel.text = priceUnlock[itemOrder].ToString("#,##0");
	}
	
	private void ItemPurchased(){
		// The designer counter and the boost are added only when the wall is first owned.
		if(PlayerPrefs.GetInt("Bathroom_Custom_Wall" + itemOrder) == 0){
			PlayerPrefs.SetInt("homeDesigner", PlayerPrefs.GetInt("homeDesigner")+1);

			PlayerPrefs.SetFloat("Level_Boost", LevelManager.boost + levelBoost[itemOrder]);
			
			if(levelBoost[itemOrder] != 0){
				ActiveAnimation.Play(Custom.levelBoostAnimation , "Boost_Purchase", AnimationOrTween.Direction.Forward, AnimationOrTween.EnableCondition.EnableThenPlay, AnimationOrTween.DisableCondition.DisableAfterForward);
			}
		}
		
		PlayerPrefs.SetInt("Bathroom_Custom_Wall" + itemOrder, 1);
		
		// Saving the index as the selection makes the Init call below redraw this wall as the
		// selected one.
		PlayerPrefs.SetInt("Bathroom_Custom_WallInit", itemOrder);
		PlayerPrefs.SetInt("Bathroom_Notifs_Wall" + itemOrder, 1);
		
		LevelManager.GetBoostValue();
		
		Init();

		AnimationManager.animationManager.Purchase();
	}
	
	public void Destroy(){
		NGUITools.Destroy(Prefab);
		Resources.UnloadUnusedAssets();
	}
	
	private void Show(){
		Prefab = NGUITools.AddChild(Parent, Resources.Load("Custom/Bathroom/Wall/Wall_" + itemOrder) as GameObject);

		if(PlayerPrefs.GetInt("Bathroom_Custom_Wall" + itemOrder) == 0){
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
			
			// Setting the notification flag here makes the new label show only on the first visit
			// after the level is reached.
			if(int.Parse(Loader.levelCurrentLabel.text) >= levelRequired[itemOrder] && PlayerPrefs.GetInt("Bathroom_Notifs_Wall" + itemOrder) == 0){
				PlayerPrefs.SetInt("Bathroom_Notifs_Wall" + itemOrder, 1);
				NotifsManager.notifs.InitWallBathroomNotifs();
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
					
			// The on button marks the saved selection, the off button marks other owned walls, and
			// slot 0 shows neither.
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
