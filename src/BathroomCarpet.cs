/*
 * Lets the player browse, buy and equip bathroom carpet variants, one prefab per index under
 * Custom/Bathroom/Carpet. Create counts the variants and spawns the equipped one. Init, Next and
 * Previous destroy the current preview and call Show, which spawns the prefab for itemOrder and
 * sets up the shared Custom price, level and on/off widgets. Purchase and Unlock spend coins or
 * diamonds through Loader, then call ItemPurchased, which saves ownership and the equipped index
 * to PlayerPrefs and calls Init to redraw. Create must run first, because Next and Previous wrap
 * using the items count it sets.
 */
using UnityEngine;

public class BathroomCarpet : MonoBehaviour {

	/// <summary>
	/// Static, so every BathroomCarpet component shares the browsed index; Next and Previous never
	/// land on 0, which only Init or ButtonOff select.
	/// </summary>
	public static int itemOrder;
	int itemInit;
	
	public GameObject Parent;
	GameObject  Prefab;
	/// <summary>
	/// Variant count, taken from levelRequired; the price and boost arrays are indexed by the same
	/// itemOrder, so each needs at least this many entries.
	/// </summary>
	public static int items;
	
	public int[] priceCoin;
	public int[] priceDiamond;
	public int[] priceUnlock;
	public int[] levelRequired;
	public float[] levelBoost;

#region CORE	
	public void Create(){
		items = levelRequired.Length;
		if(Prefab == null){
			// A missing PlayerPrefs key reads as 0, so a fresh save spawns Carpet_0.
			Prefab = NGUITools.AddChild(Parent,Resources.Load ("Custom/Bathroom/Carpet/Carpet_" + PlayerPrefs.GetInt("Bathroom_Custom_CarpetInit")) as GameObject);
		}
	}
	public void Init(){
		itemInit = PlayerPrefs.GetInt("Bathroom_Custom_CarpetInit");
		itemOrder = itemInit;
		Destroy ();
		Show();
	}
    public void Next()
    {
        Destroy();
        // Wraps past the last index to 1, skipping 0: with items = 5 and itemOrder = 4, 5 stays 5
        // after clamping, is >= 5, and becomes 1.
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
        // Wraps backward from 1 to the last index: with items = 5, 1 - 1 = 0 hits the <= 0 case
        // and gives 4.
        itemOrder = Mathf.Clamp(itemOrder - 1, 0, items);
        if (itemOrder <= 0)
        {
            itemOrder = items - 1;
        }
        Show();
    }
    public void Purchase()
    {
        // An owned variant (flag 1) is just equipped for free; the key is the prefix plus the
        // index, such as Bathroom_Custom_Carpet3.
        if (PlayerPrefs.GetInt("Bathroom_Custom_Carpet" + itemOrder) != 1)
        {
            if (int.Parse(Loader.levelCurrentLabel.text) >= levelRequired[itemOrder])
            {
                // A nonzero coin price is paid only in coins, and too few coins do nothing;
                // diamonds are charged only when the coin price is 0.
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
    public void Unlock()
    {
        // Skips the level check and charges priceUnlock in diamonds; too few diamonds do nothing.
        if (Loader.diamonds >= priceUnlock[itemOrder])
        {
            Loader.diamondsSubstract = priceUnlock[itemOrder];
            Loader.DiamondsImmediate();
            ItemPurchased();
        }
    }
    public void ButtonOff()
    {
        itemOrder = 0;
        ItemPurchased();
    }	
	void OpenUnlockMenu(){
		if(Loader.diamonds < priceUnlock[itemOrder]){
			NGUITools.SetActive(Custom.unlockNoDiamond, true);
		}
		else {
			NGUITools.SetActive(Custom.unlockNoDiamond, false);
		}
		Loader.unlockMenuLevelRequiredLabel.text = Custom.levelRequiredLabel.text;
		Loader.unlockMenuPriceLabel.text = priceUnlock[itemOrder].ToString("#,##0");		
	}	
    void ItemPurchased()
    {
        // Only the first acquisition raises homeDesigner and stores Level_Boost as
        // LevelManager.boost plus this index's boost, e.g. 1.5 + 0.5 = 2; re-equipping adds
        // nothing.
        if (PlayerPrefs.GetInt("Bathroom_Custom_Carpet" + itemOrder) == 0)
        {
            PlayerPrefs.SetInt("homeDesigner", PlayerPrefs.GetInt("homeDesigner") + 1);
            PlayerPrefs.SetFloat("Level_Boost", LevelManager.boost +levelBoost[itemOrder]);
            if (levelBoost[itemOrder] != 0)
            {       
                ActiveAnimation.Play(Custom.levelBoostAnimation, "Boost_Purchase", AnimationOrTween.Direction.Forward, AnimationOrTween.EnableCondition.EnableThenPlay, AnimationOrTween.DisableCondition.DisableAfterForward);
            }
        }
        // Marks the index owned, equipped and its notice seen; Init then reloads itemInit so Show
        // draws the on button.
        PlayerPrefs.SetInt("Bathroom_Custom_Carpet" + itemOrder, 1);
        PlayerPrefs.SetInt("Bathroom_Custom_CarpetInit", itemOrder);
        PlayerPrefs.SetInt("Bathroom_Notifs_Carpet" + itemOrder, 1);
		LevelManager.GetBoostValue();
        Init();
        AnimationManager.animationManager.Purchase();
    }
#endregion	
		
	public void Destroy(){
		NGUITools.Destroy(Prefab);
		Resources.UnloadUnusedAssets();
	}
	void Show(){
		// Each call adds a new child, so callers call Destroy first.
		Prefab = NGUITools.AddChild(Parent,Resources.Load ("Custom/Bathroom/Carpet/Carpet_" + itemOrder) as GameObject);
        if (PlayerPrefs.GetInt("Bathroom_Custom_Carpet" + itemOrder) == 0)
        {
			if(Loader.coins < priceCoin[itemOrder] && priceCoin[itemOrder] != 0){			
				NGUITools.SetActive(Custom.customNoCoin, true);
				NGUITools.SetActive(Custom.customNoDiamond, false);
			}
			else if(Loader.diamonds < priceDiamond[itemOrder]){						
				NGUITools.SetActive(Custom.customNoCoin, false);
				NGUITools.SetActive(Custom.customNoDiamond, true);
			}	
			else {
				NGUITools.SetActive(Custom.customNoCoin, false);
				NGUITools.SetActive(Custom.customNoDiamond, false);
			}
			
            Custom.priceLabel.enabled = true;
            NGUITools.SetActive(Custom.purchaseButton, true);
            // The boost panel is hidden only while no boost animation plays, so the one
            // ItemPurchased starts is not cut off.
            if (levelBoost[itemOrder] != 0)
            {
                NGUITools.SetActive(Custom.levelBoostMenu, true);
				Custom.levelBoostLabel.text = "+" + levelBoost[itemOrder].ToString();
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
			if(int.Parse(Loader.levelCurrentLabel.text) >= levelRequired[itemOrder])			
            {
                NGUITools.SetActive(Custom.levelRequiredButton, false);
            }
            else
            {
                NGUITools.SetActive(Custom.levelRequiredButton, true);
                Custom.levelRequiredLabel.text = levelRequired[itemOrder].ToString();
            }
            // On the first view of an unlocked, unowned index, the notice flag is set and the new
            // label shown; later views hide it.
            if (int.Parse(Loader.levelCurrentLabel.text) >= levelRequired[itemOrder] && PlayerPrefs.GetInt("Bathroom_Notifs_Carpet" + itemOrder) == 0)
            {
                PlayerPrefs.SetInt("Bathroom_Notifs_Carpet" + itemOrder, 1);
                NotifsManager.notifs.InitCarpetBathroomNotifs();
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
			if(!Custom.levelBoostAnimation.isPlaying){
				NGUITools.SetActive(Custom.levelBoostMenu, false);
			}
            // Owned items show on for the equipped index, off for any other, and neither for index
            // 0.
            if (itemOrder == itemInit && itemOrder != 0)
            {
                NGUITools.SetActive(Custom.onButton, true);
                NGUITools.SetActive(Custom.offButton, false);
            }
            else if (itemOrder == 0)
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
