/*
 * Sells six fruit items for coins, pairing two items with each of three price tiers read from UI
 * labels. Init clears the shared coin markers and turns on the marker for the first tier the
 * balance cannot reach. Each Buy method sets Loader.coinsSubstract to its tier's price and calls
 * CoinsImmediate. It then adds one to the item's PlayerPrefs count and the buyer count, and calls
 * Init again.
 */
using UnityEngine;

public class MarketFruit : MonoBehaviour {
	//responsable des prix
	public UILabel price1;
	public UILabel price2;
	public UILabel price3;

	public void Init (){
		NGUITools.SetActive (Market.noCoin1, false);
		NGUITools.SetActive (Market.noCoin2, false);
		NGUITools.SetActive (Market.noCoin3, false);
		
		// With 5 coins and prices 10, 25, 50 only noCoin1 shows, because the first failing
		// comparison ends the chain.
		if (Loader.coins < int.Parse (price1.text)) {
			NGUITools.SetActive(Market.noCoin1, true);
		} else if (Loader.coins < int.Parse (price2.text)) {
			NGUITools.SetActive(Market.noCoin2, true);
		} else if (Loader.coins < int.Parse (price3.text)) {
			NGUITools.SetActive(Market.noCoin3, true);
		}
	}

	public void BuyFraise (){
		Loader.coinsSubstract = int.Parse (price1.text);
		Loader.CoinsImmediate ();
		
		// A key never written reads as 0, so the first purchase records 1.
		PlayerPrefs.SetInt ("Fraise", PlayerPrefs.GetInt ("Fraise") + 1);
		PlayerPrefs.SetInt ("buyer", PlayerPrefs.GetInt ("buyer") + 1);
		Init ();
	}
	
	public void BuyBanane (){
		Loader.coinsSubstract = int.Parse (price1.text);
		Loader.CoinsImmediate ();
		
		PlayerPrefs.SetInt ("Banane", PlayerPrefs.GetInt ("Banane") + 1);
		PlayerPrefs.SetInt ("buyer", PlayerPrefs.GetInt ("buyer") + 1);
		Init ();
	}
	
	public void BuyCoco (){
		Loader.coinsSubstract = int.Parse (price2.text);
		Loader.CoinsImmediate ();
		
		PlayerPrefs.SetInt ("Coco", PlayerPrefs.GetInt ("Coco") + 1);
		PlayerPrefs.SetInt ("buyer", PlayerPrefs.GetInt ("buyer") + 1);
		Init ();
	}
	
	public void BuyMelon (){
		Loader.coinsSubstract = int.Parse (price2.text);
		Loader.CoinsImmediate ();
		
		PlayerPrefs.SetInt ("Melon", PlayerPrefs.GetInt ("Melon") + 1);
		PlayerPrefs.SetInt ("buyer", PlayerPrefs.GetInt ("buyer") + 1);
		Init ();
	}

	public void BuyCorbeilleDeFruit (){
		Loader.coinsSubstract = int.Parse (price3.text);
		Loader.CoinsImmediate ();
		
		PlayerPrefs.SetInt ("CorbeilleDeFruit", PlayerPrefs.GetInt ("CorbeilleDeFruit") + 1);
		PlayerPrefs.SetInt ("buyer", PlayerPrefs.GetInt ("buyer") + 1);
		Init ();
	}

	public void BuyBrochetteDeFruit (){
		Loader.coinsSubstract = int.Parse (price3.text);
		Loader.CoinsImmediate ();
		
		PlayerPrefs.SetInt ("BrochetteDeFruit", PlayerPrefs.GetInt ("BrochetteDeFruit") + 1);
		PlayerPrefs.SetInt ("buyer", PlayerPrefs.GetInt ("buyer") + 1);
		Init ();
	}

}
