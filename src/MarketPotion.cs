/*
 * Sells three potions for diamonds, one per price tier, using the shared noDiamonds markers
 * instead of the coin ones. Init shows the marker for the first tier the diamond balance cannot
 * cover. Each Buy method sets Loader.diamondsSubstract and calls DiamondsImmediate. It then
 * increments the potion's PlayerPrefs count and the shared buyer count, and reruns Init.
 */
using UnityEngine;

public class MarketPotion : MonoBehaviour {
	//responsable des prix
	public UILabel price1;
	public UILabel price2;
	public UILabel price3;
	
	public void Init (){
		NGUITools.SetActive (Market.noDiamonds1, false);
		NGUITools.SetActive (Market.noDiamonds2, false);
		NGUITools.SetActive (Market.noDiamonds3, false);
		
		// With 5 diamonds and prices 3, 8, 20, only noDiamonds2 shows.
		if (Loader.diamonds < int.Parse (price1.text)) {
			NGUITools.SetActive(Market.noDiamonds1, true);
		} else if (Loader.diamonds < int.Parse (price2.text)) {
			NGUITools.SetActive(Market.noDiamonds2, true);
		} else if (Loader.diamonds < int.Parse (price3.text)) {
			NGUITools.SetActive(Market.noDiamonds3, true);
		}
	}

	public void BuyPotionEnergy (){
		Loader.diamondsSubstract = int.Parse (price1.text);
		Loader.DiamondsImmediate ();
		
		PlayerPrefs.SetInt ("PotionEnergy", PlayerPrefs.GetInt ("PotionEnergy") + 1);
		PlayerPrefs.SetInt ("buyer", PlayerPrefs.GetInt ("buyer") + 1);
		Init ();
	}
	
	public void BuyPotionFood (){
		Loader.diamondsSubstract = int.Parse (price2.text);
		Loader.DiamondsImmediate ();
		
		PlayerPrefs.SetInt ("PotionFood", PlayerPrefs.GetInt ("PotionFood") + 1);
		PlayerPrefs.SetInt ("buyer", PlayerPrefs.GetInt ("buyer") + 1);
		Init ();
	}
	
	public void BuyPotionAll (){
		Loader.diamondsSubstract = int.Parse (price3.text);
		Loader.DiamondsImmediate ();
		
		PlayerPrefs.SetInt ("PotionAll", PlayerPrefs.GetInt ("PotionAll") + 1);
		PlayerPrefs.SetInt ("buyer", PlayerPrefs.GetInt ("buyer") + 1);
		Init ();
	}
	
	
}
