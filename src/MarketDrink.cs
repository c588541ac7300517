/*
 * Sells six drinks for coins, two per price tier, with each tier's price taken as an integer from
 * its label. Init resets the three shared coin markers and turns on at most one. Every Buy method
 * passes its tier's price to Loader via coinsSubstract and calls CoinsImmediate. It then bumps the
 * item count and the buyer count in PlayerPrefs, and calls Init so the marker tracks the balance.
 */
using UnityEngine;

public class MarketDrink : MonoBehaviour {
	//responsable des prix
	public UILabel price1;
	public UILabel price2;
	public UILabel price3;
	
	public void Init (){
		NGUITools.SetActive (Market.noCoin1, false);
		NGUITools.SetActive (Market.noCoin2, false);
		NGUITools.SetActive (Market.noCoin3, false);
		
		// Example: 10 coins with prices 15, 30, 60 marks only the first tier, since the else-if
		// chain ends at the first price above the balance.
		if (Loader.coins < int.Parse (price1.text)) {
			NGUITools.SetActive(Market.noCoin1, true);
		} else if (Loader.coins < int.Parse (price2.text)) {
			NGUITools.SetActive(Market.noCoin2, true);
		} else if (Loader.coins < int.Parse (price3.text)) {
			NGUITools.SetActive(Market.noCoin3, true);
		}
	}

	public void BuyJusDeFruit (){
		Loader.coinsSubstract = int.Parse (price1.text);
		Loader.CoinsImmediate ();
		
		PlayerPrefs.SetInt ("JusDeFruit", PlayerPrefs.GetInt ("JusDeFruit") + 1);
		PlayerPrefs.SetInt ("buyer", PlayerPrefs.GetInt ("buyer") + 1);
		Init ();
	}
	
	public void BuyCocktail (){
		Loader.coinsSubstract = int.Parse (price1.text);
		Loader.CoinsImmediate ();
		
		PlayerPrefs.SetInt ("Cocktail", PlayerPrefs.GetInt ("Cocktail") + 1);
		PlayerPrefs.SetInt ("buyer", PlayerPrefs.GetInt ("buyer") + 1);
		Init ();
	}
	
	public void BuyChocolat (){
		Loader.coinsSubstract = int.Parse (price2.text);
		Loader.CoinsImmediate ();
		
		PlayerPrefs.SetInt ("Chocolat", PlayerPrefs.GetInt ("Chocolat") + 1);
		PlayerPrefs.SetInt ("buyer", PlayerPrefs.GetInt ("buyer") + 1);
		Init ();
	}
	
	public void BuyGelee (){
		Loader.coinsSubstract = int.Parse (price2.text);
		Loader.CoinsImmediate ();
		
		PlayerPrefs.SetInt ("Gelee", PlayerPrefs.GetInt ("Gelee") + 1);
		PlayerPrefs.SetInt ("buyer", PlayerPrefs.GetInt ("buyer") + 1);
		Init ();
	}
	
	public void BuySmoothieFraise (){
		Loader.coinsSubstract = int.Parse (price3.text);
		Loader.CoinsImmediate ();
		
		PlayerPrefs.SetInt ("SmoothieFraise", PlayerPrefs.GetInt ("SmoothieFraise") + 1);
		// The buyer key is incremented by every market's purchases, so it counts purchases across
		// all of them.
		PlayerPrefs.SetInt ("buyer", PlayerPrefs.GetInt ("buyer") + 1);
		Init ();
	}
	
	public void BuyLait (){
		Loader.coinsSubstract = int.Parse (price3.text);
		Loader.CoinsImmediate ();
		
		PlayerPrefs.SetInt ("Lait", PlayerPrefs.GetInt ("Lait") + 1);
		PlayerPrefs.SetInt ("buyer", PlayerPrefs.GetInt ("buyer") + 1);
		Init ();
	}
	
	
}
