/*
 * Checks that saved coins and diamonds reach their labels. It also checks that amounts queued in
 * Loader's static fields are applied only once: 100 + 30 - 10 = 120, even after two calls.
 */
using UnityEngine;
using Xunit;

public class WalletTests
{
	[Fact]
	public void Wallet_LoadsSavedCoinsAndAppliesQueuedAmountsOnce()
	{
		Play.Returning(("Coins", 100), ("Diamonds", 7));
		Assert.Equal("100", Play.Text("Label - Coins"));
		Assert.Equal("7", Play.Text("Label - Diamonds Shop"));

		Loader.coinsAdd = 30;
		Loader.coinsSubstract = 10;
		Loader.CoinsImmediate();
		// The second call must apply nothing, or coins would reach 140.
		Loader.CoinsImmediate();

		Assert.Equal(120, PlayerPrefs.GetInt("Coins"));
		Assert.Equal("120", Play.Text("Label - Coins Shop"));
	}
}
