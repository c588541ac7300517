/*
 * Drives a paged shop UI. Next and Previous step the shared index marketOrder through the market
 * panels with wrap-around and hide the other panels. They show lock overlays when the level parsed
 * from Loader.levelCurrentLabel is below that panel's requirement, then run InitMarket so the
 * chosen market's price markers are refreshed. Awake copies the inspector-assigned markers and
 * level table into static fields that the market scripts read as Market.noCoin1 and so on, so
 * Awake must run before any of their Init calls. The level label must hold an integer or int.Parse
 * throws.
 */
using UnityEngine;

public class Market : MonoBehaviour {
	//No coin GO
	public GameObject noCoin1GO;
	public GameObject noCoin2GO;
	public GameObject noCoin3GO;
	public static GameObject noCoin1;
	public static GameObject noCoin2;
	public static GameObject noCoin3;

	public GameObject noDiamonds1GO;
	public GameObject noDiamonds2GO;
	public GameObject noDiamonds3GO;
	public static GameObject noDiamonds1;
	public static GameObject noDiamonds2;
	public static GameObject noDiamonds3;

	//Market gameobject
	public GameObject[] market;
	/// <summary>
	/// Shared by all instances; it starts at 0, so the first Next shows panel 1.
	/// </summary>
	public static int marketOrder;
	/// <summary>
	/// Indexed like market, so it needs at least market.Length entries.
	/// </summary>
	public int[] marketLevelRequiredGO;
	public static int[] marketLevelRequired;

	//level required page
	public GameObject[] lockMenu;
	public UILabel lockMenuLevelRequired;

	public GameObject newMarketUnlock;

	//Market script
	public MarketFruit marketFruit;
	public MarketVegetable marketVegetable;
	public MarketDrink marketDrink;
	public MarketCandy marketCandy;

	public MarketDessert marketDessert;
	public MarketFastFood marketFastFood;
	public MarketSpecial marketSpecial;
	public MarketPotion marketPotion;



	void Awake (){
		noCoin1 = noCoin1GO;
		noCoin2 = noCoin2GO;
		noCoin3 = noCoin3GO;

		noDiamonds1 = noDiamonds1GO;
		noDiamonds2 = noDiamonds2GO;
		noDiamonds3 = noDiamonds3GO;

		marketLevelRequired = marketLevelRequiredGO;

	}

	//INITIALIZE ========================================================== ========================================================== ==========================================================
	public void Init (){
		NGUITools.SetActive (noCoin1, false);
		NGUITools.SetActive (noCoin2, false);
		NGUITools.SetActive (noCoin3, false);

		NGUITools.SetActive (noDiamonds1, false);
		NGUITools.SetActive (noDiamonds2, false);
		NGUITools.SetActive (noDiamonds3, false);

	}

	//NEXT ========================================================== ========================================================== ==========================================================
	public void Next (){
		// Hides every active panel so only the one chosen below is shown.
		for (int i = 0; i < market.Length; i++) {
			if (market[i].activeSelf) {
				NGUITools.SetActive (market [i], false);
				
			}
		}

		// With 8 panels and marketOrder 7 the clamp yields 8, which wraps to 0.
		marketOrder = Mathf.Clamp (marketOrder + 1, -1, market.Length);
		if (marketOrder >= market.Length) {
			marketOrder = 0;
		}

		//checker le level
		if (int.Parse (Loader.levelCurrentLabel.text) >= marketLevelRequired [marketOrder]) {
			for (int i = 0; i<lockMenu.Length; i++) {
				NGUITools.SetActive (lockMenu[i], false);
			}
		} else {
			for (int i = 0; i<lockMenu.Length; i++) {
				NGUITools.SetActive (lockMenu[i], true);
			}
			lockMenuLevelRequired.text = marketLevelRequired[marketOrder].ToString ();
		}


		//initialize the market
		InitMarket ();
		NGUITools.SetActive (market [marketOrder], true);
		
	}

	//PREVIOUS ========================================================== ========================================================== ==========================================================
	public void Previous (){
		for (int i = 0; i < market.Length; i++) {
			if (market[i].activeSelf) {
				NGUITools.SetActive (market [i], false);
				
			}
		}
		
		// From 0 the step gives -1, which wraps to market.Length - 1, for example 7 with 8 panels.
		marketOrder = Mathf.Clamp (marketOrder - 1, -1, market.Length);
		if (marketOrder < 0) {
			marketOrder = market.Length-1;
		}

		//checker le level
		if (int.Parse (Loader.levelCurrentLabel.text) >= marketLevelRequired [marketOrder]) {
			for (int i = 0; i<lockMenu.Length; i++) {
				NGUITools.SetActive (lockMenu[i], false);
			}
		} else {
			for (int i = 0; i<lockMenu.Length; i++) {
				NGUITools.SetActive (lockMenu[i], true);
			}
			lockMenuLevelRequired.text = marketLevelRequired[marketOrder].ToString ();
		}

		//initialize the market
		InitMarket ();
		NGUITools.SetActive (market [marketOrder], true);

	}

	/// <summary>
	/// Dispatches to the Init of the market script for the current index so its markers match its
	/// prices; an index outside 0 to 7 runs none.
	/// </summary>
	private void InitMarket (){
		// Indexes 2 to 6 also show newMarketUnlock once. On the first visit with the level met,
		// MarketN_Notifs is set to 1, and any later visit hides the notice.
		switch (marketOrder) {
		case 0:
			marketFruit.Init ();
			break;
		case 1:
			marketVegetable.Init ();
			break;
		case 2:
			marketDrink.Init ();
			// GetInt returns 0 for a missing key, so the flag starts unset.
			if (int.Parse (Loader.levelCurrentLabel.text) >= marketLevelRequired [2] && PlayerPrefs.GetInt("Market2_Notifs") == 0) {
				NGUITools.SetActive(newMarketUnlock, true);
				PlayerPrefs.SetInt("Market2_Notifs", 1);
			}else{
				NGUITools.SetActive(newMarketUnlock, false);
			}
			break;
		case 3:
			marketCandy.Init ();
			if (int.Parse (Loader.levelCurrentLabel.text) >= marketLevelRequired [3] && PlayerPrefs.GetInt("Market3_Notifs") == 0) {
				NGUITools.SetActive(newMarketUnlock, true);
				PlayerPrefs.SetInt("Market3_Notifs", 1);
			}else{
				NGUITools.SetActive(newMarketUnlock, false);
			}
			break;
		case 4:
			marketDessert.Init ();
			if (int.Parse (Loader.levelCurrentLabel.text) >= marketLevelRequired [4] && PlayerPrefs.GetInt("Market4_Notifs") == 0) {
				NGUITools.SetActive(newMarketUnlock, true);
				PlayerPrefs.SetInt("Market4_Notifs", 1);
			}else{
				NGUITools.SetActive(newMarketUnlock, false);
			}
			break;
		case 5:
			marketFastFood.Init ();
			if (int.Parse (Loader.levelCurrentLabel.text) >= marketLevelRequired [5] && PlayerPrefs.GetInt("Market5_Notifs") == 0) {
				NGUITools.SetActive(newMarketUnlock, true);
				PlayerPrefs.SetInt("Market5_Notifs", 1);
			}else{
				NGUITools.SetActive(newMarketUnlock, false);
			}
			break;
		case 6:
			marketSpecial.Init ();
			if (int.Parse (Loader.levelCurrentLabel.text) >= marketLevelRequired [6] && PlayerPrefs.GetInt("Market6_Notifs") == 0) {
				NGUITools.SetActive(newMarketUnlock, true);
				PlayerPrefs.SetInt("Market6_Notifs", 1);
			}else{
				NGUITools.SetActive(newMarketUnlock, false);
			}
			break;
		// The potion market refreshes only the diamond markers, so the coin markers keep what the
		// last coin market set.
		case 7:
			marketPotion.Init ();
			break;
		}
	}

}
