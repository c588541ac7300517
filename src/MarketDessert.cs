/*
 * Coin shop for six dessert items, two per price tier, with prices parsed from the three labels.
 * Init shows the marker for the cheapest tier the player cannot afford. Each Buy method sets
 * Loader.coinsSubstract to its tier's price and calls CoinsImmediate. It then adds one to the
 * item's PlayerPrefs count and to the shared buyer count, and reruns Init against the new balance.
 */
using UnityEngine;

public class MarketDessert : MonoBehaviour {
	//responsable des prix
	public UILabel price1;
	public UILabel price2;
	public UILabel price3;
	
	public void Init (){
		NGUITools.SetActive (Market.noCoin1, false);
		NGUITools.SetActive (Market.noCoin2, false);
		NGUITools.SetActive (Market.noCoin3, false);
		
		// Checks tiers in order and stops at the first one above the balance: 60 coins with prices
		// 40, 80, 150 shows only noCoin2.
		if (Loader.coins < int.Parse (price1.text)) {
			NGUITools.SetActive(Market.noCoin1, true);
		} else if (Loader.coins < int.Parse (price2.text)) {
			NGUITools.SetActive(Market.noCoin2, true);
		} else if (Loader.coins < int.Parse (price3.text)) {
			NGUITools.SetActive(Market.noCoin3, true);
		}
	}

	public void BuyMacaron (){
		Loader.coinsSubstract = int.Parse (price1.text);
		Loader.CoinsImmediate ();
		
		// Keys absent from PlayerPrefs read as 0, so a first purchase stores 1.
		PlayerPrefs.SetInt ("Macaron", PlayerPrefs.GetInt ("Macaron") + 1);
		PlayerPrefs.SetInt ("buyer", PlayerPrefs.GetInt ("buyer") + 1);
		Init ();
	}
	
	public void BuyMuffin (){
		Loader.coinsSubstract = int.Parse (price1.text);
		Loader.CoinsImmediate ();
		
		PlayerPrefs.SetInt ("Muffin", PlayerPrefs.GetInt ("Muffin") + 1);
		PlayerPrefs.SetInt ("buyer", PlayerPrefs.GetInt ("buyer") + 1);
		Init ();
	}
	
	public void BuyEclair (){
		Loader.coinsSubstract = int.Parse (price2.text);
		Loader.CoinsImmediate ();
		
		PlayerPrefs.SetInt ("Eclair", PlayerPrefs.GetInt ("Eclair") + 1);
		PlayerPrefs.SetInt ("buyer", PlayerPrefs.GetInt ("buyer") + 1);
		Init ();
	}
	
	public void BuyTarte (){
		Loader.coinsSubstract = int.Parse (price2.text);
		Loader.CoinsImmediate ();
		
		PlayerPrefs.SetInt ("Tarte", PlayerPrefs.GetInt ("Tarte") + 1);
		PlayerPrefs.SetInt ("buyer", PlayerPrefs.GetInt ("buyer") + 1);
		Init ();
	}
	
	public void BuyGateau (){
		Loader.coinsSubstract = int.Parse (price3.text);
		Loader.CoinsImmediate ();
		
		PlayerPrefs.SetInt ("Gateau", PlayerPrefs.GetInt ("Gateau") + 1);
		PlayerPrefs.SetInt ("buyer", PlayerPrefs.GetInt ("buyer") + 1);
		Init ();
	}
	
	public void BuyPancake (){
		Loader.coinsSubstract = int.Parse (price3.text);
		Loader.CoinsImmediate ();
		
		PlayerPrefs.SetInt ("Pancake", PlayerPrefs.GetInt ("Pancake") + 1);
		PlayerPrefs.SetInt ("buyer", PlayerPrefs.GetInt ("buyer") + 1);
		Init ();
	}
	
	
}
