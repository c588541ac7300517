/*
 * Sells six candy items for coins across three price tiers read from UI labels, two items per
 * tier. Init recomputes which shared coin marker shows. Each Buy method hands its tier's price to
 * Loader through coinsSubstract and calls CoinsImmediate. It then increments the item's
 * PlayerPrefs count and the shared buyer count, and calls Init again so the marker follows the new
 * balance.
 */
using UnityEngine;

public class MarketCandy : MonoBehaviour {
	//responsable des prix
	public UILabel price1;
	public UILabel price2;
	public UILabel price3;
	
	public void Init (){
		NGUITools.SetActive (Market.noCoin1, false);
		NGUITools.SetActive (Market.noCoin2, false);
		NGUITools.SetActive (Market.noCoin3, false);
		
		// Only the first tier the balance cannot cover gets a marker: with 30 coins and prices 20,
		// 50, 100, only noCoin2 shows; with 100 or more, none shows.
		if (Loader.coins < int.Parse (price1.text)) {
			NGUITools.SetActive(Market.noCoin1, true);
		} else if (Loader.coins < int.Parse (price2.text)) {
			NGUITools.SetActive(Market.noCoin2, true);
		} else if (Loader.coins < int.Parse (price3.text)) {
			NGUITools.SetActive(Market.noCoin3, true);
		}
	}

	public void BuyChewingGum (){
		Loader.coinsSubstract = int.Parse (price1.text);
		Loader.CoinsImmediate ();
		
		// A missing key reads as 0, so the first purchase stores 1.
		PlayerPrefs.SetInt ("ChewingGum", PlayerPrefs.GetInt ("ChewingGum") + 1);
		PlayerPrefs.SetInt ("buyer", PlayerPrefs.GetInt ("buyer") + 1);
		Init ();
	}
	
	public void BuyBonbon (){
		Loader.coinsSubstract = int.Parse (price1.text);
		Loader.CoinsImmediate ();
		
		PlayerPrefs.SetInt ("Bonbon", PlayerPrefs.GetInt ("Bonbon") + 1);
		PlayerPrefs.SetInt ("buyer", PlayerPrefs.GetInt ("buyer") + 1);
		Init ();
	}
	
	public void BuyOurson (){
		Loader.coinsSubstract = int.Parse (price2.text);
		Loader.CoinsImmediate ();
		
		PlayerPrefs.SetInt ("Ourson", PlayerPrefs.GetInt ("Ourson") + 1);
		PlayerPrefs.SetInt ("buyer", PlayerPrefs.GetInt ("buyer") + 1);
		Init ();
	}
	
	public void BuyCaramel (){
		Loader.coinsSubstract = int.Parse (price2.text);
		Loader.CoinsImmediate ();
		
		PlayerPrefs.SetInt ("Caramel", PlayerPrefs.GetInt ("Caramel") + 1);
		PlayerPrefs.SetInt ("buyer", PlayerPrefs.GetInt ("buyer") + 1);
		Init ();
	}
	
	public void BuyBaton (){
		Loader.coinsSubstract = int.Parse (price3.text);
		Loader.CoinsImmediate ();
		
		PlayerPrefs.SetInt ("Baton", PlayerPrefs.GetInt ("Baton") + 1);
		PlayerPrefs.SetInt ("buyer", PlayerPrefs.GetInt ("buyer") + 1);
		Init ();
	}
	
	public void BuySucette (){
		Loader.coinsSubstract = int.Parse (price3.text);
		Loader.CoinsImmediate ();
		
		PlayerPrefs.SetInt ("Sucette", PlayerPrefs.GetInt ("Sucette") + 1);
		PlayerPrefs.SetInt ("buyer", PlayerPrefs.GetInt ("buyer") + 1);
		Init ();
	}
	
	
}
