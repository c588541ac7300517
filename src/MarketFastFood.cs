/*
 * Coin shop for six fast-food items, two per price tier, with each price parsed from a label. Init
 * hides the three shared coin markers, then shows the one for the first tier the balance falls
 * short of. Each Buy method stores its tier's price in Loader.coinsSubstract and calls
 * CoinsImmediate. It then increments the item's PlayerPrefs count and the buyer count, and reruns
 * Init.
 */
using UnityEngine;

public class MarketFastFood : MonoBehaviour {
	//responsable des prix
	public UILabel price1;
	public UILabel price2;
	public UILabel price3;
	
	public void Init (){
		NGUITools.SetActive (Market.noCoin1, false);
		NGUITools.SetActive (Market.noCoin2, false);
		NGUITools.SetActive (Market.noCoin3, false);
		
		// Only one marker can show: a balance of 100 with prices 50, 90, 120 skips the first two
		// tiers and marks the third; 120 or more marks none.
		if (Loader.coins < int.Parse (price1.text)) {
			NGUITools.SetActive(Market.noCoin1, true);
		} else if (Loader.coins < int.Parse (price2.text)) {
			NGUITools.SetActive(Market.noCoin2, true);
		} else if (Loader.coins < int.Parse (price3.text)) {
			NGUITools.SetActive(Market.noCoin3, true);
		}
	}

	public void BuyNugget (){
		Loader.coinsSubstract = int.Parse (price1.text);
		Loader.CoinsImmediate ();
		
		PlayerPrefs.SetInt ("Nugget", PlayerPrefs.GetInt ("Nugget") + 1);
		PlayerPrefs.SetInt ("buyer", PlayerPrefs.GetInt ("buyer") + 1);
		// Rerunning Init after the purchase updates the marker for the reduced balance.
		Init ();
	}
	
	public void BuyFrite (){
		Loader.coinsSubstract = int.Parse (price1.text);
		Loader.CoinsImmediate ();
		
		PlayerPrefs.SetInt ("Frite", PlayerPrefs.GetInt ("Frite") + 1);
		PlayerPrefs.SetInt ("buyer", PlayerPrefs.GetInt ("buyer") + 1);
		Init ();
	}
	
	public void BuyHotDog (){
		Loader.coinsSubstract = int.Parse (price2.text);
		Loader.CoinsImmediate ();
		
		PlayerPrefs.SetInt ("HotDog", PlayerPrefs.GetInt ("HotDog") + 1);
		PlayerPrefs.SetInt ("buyer", PlayerPrefs.GetInt ("buyer") + 1);
		Init ();
	}
	
	public void BuyWrap (){
		Loader.coinsSubstract = int.Parse (price2.text);
		Loader.CoinsImmediate ();
		
		PlayerPrefs.SetInt ("Wrap", PlayerPrefs.GetInt ("Wrap") + 1);
		PlayerPrefs.SetInt ("buyer", PlayerPrefs.GetInt ("buyer") + 1);
		Init ();
	}
	
	public void BuyBurger (){
		Loader.coinsSubstract = int.Parse (price3.text);
		Loader.CoinsImmediate ();
		
		PlayerPrefs.SetInt ("Burger", PlayerPrefs.GetInt ("Burger") + 1);
		PlayerPrefs.SetInt ("buyer", PlayerPrefs.GetInt ("buyer") + 1);
		Init ();
	}
	
	public void BuyPizza (){
		Loader.coinsSubstract = int.Parse (price3.text);
		Loader.CoinsImmediate ();
		
		PlayerPrefs.SetInt ("Pizza", PlayerPrefs.GetInt ("Pizza") + 1);
		PlayerPrefs.SetInt ("buyer", PlayerPrefs.GetInt ("buyer") + 1);
		Init ();
	}
	
}
