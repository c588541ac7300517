/*
 * Checks the need bars. Each test seeds saved values, drives the game with text commands through
 * Play.Run, then reads the saved bars or their widgets back. The pause, away and resume commands
 * stand for time spent outside the app.
 */
using UnityEngine;
using Xunit;

public class BarsTests
{
	[Fact]
	public void NeedBars_DrainForTheTimeAwayEaseTheSpritesAndSaveEvery10Seconds()
	{
		// Food drains one unit per 7200 seconds, joy one per 10800 and energy one per 14400. An
		// hour away therefore takes 0.5, 1/3 and 0.25, and 12 more seconds are charged at those
		// same rates.
		Play.Returning(("Character_BarFood", 0.9f), ("Character_BarJoy", 0.9f), ("Character_BarEnergy", 0.9f));
		Play.Run("pause", "away 3600", "resume", "wait 10.5");

		Assert.Equal(0.9 - 0.5 - 12 / 7200.0, PlayerPrefs.GetFloat("Character_BarFood"), 0.001);
		Assert.Equal(0.9 - 1 / 3.0 - 12 / 10800.0, PlayerPrefs.GetFloat("Character_BarJoy"), 0.001);
		Assert.Equal(0.9 - 0.25 - 12 / 14400.0, PlayerPrefs.GetFloat("Character_BarEnergy"), 0.001);
		// The eased fill of the food bar is expected near 0.9 - 0.5 = 0.4, within 0.02.
		Assert.Equal(0.4, Play.Get<UISprite>("Sprite - Food Bar").fillAmount, 0.02);
	}

	[Fact]
	public void Bars_TimeAwayRechargesASleepingPetAndEveryBarStaysWithinItsBounds()
	{
		// Two hours away would push food and joy below zero, so both are expected at 0. The
		// sleeping pet's energy climbs instead and stops at its cap of 1.
		Play.Returning(("Character_BarFood", 0.3f), ("Character_BarJoy", 0.2f), ("Character_BarEnergy", 0.5f), ("Character_IsSleeping", 1));
		Play.Run("pause", "away 7200", "resume", "pause");

		Assert.Equal(0, PlayerPrefs.GetFloat("Character_BarFood"));
		Assert.Equal(0, PlayerPrefs.GetFloat("Character_BarJoy"));
		Assert.Equal(1, PlayerPrefs.GetFloat("Character_BarEnergy"), 0.001);
	}

	[Fact]
	public void Bars_FoodIsCappedAt1Point5AndFattensThePetAboveOne()
	{
		Play.Returning(("Character_BarFood", 1.8f));
		Play.Run("wait 1", "pause");

		Assert.Equal(1.5, PlayerPrefs.GetFloat("Character_BarFood"), 0.001);
		Assert.Equal(90, Play.Get<SkinnedMeshRenderer>("Character Body").GetBlendShapeWeight(86), 0.1);
	}

	[Fact]
	public void Bars_AnEnergyGainShowsItsPercentBadgeForThreeSeconds()
	{
		Play.Returning(("Character_BarEnergy", 0.4f));
		Play.Run("click Button - Bedroom", "wait 2", "click Button - Eat Potion", "wait 1");
		// One second after the potion the badge is opaque. After 2.1 more seconds, 3.1 in all, it
		// is expected to be hidden again.
		Assert.Equal(255, Play.Get<UISprite>("Sprite - Energy Percent").alpha);

		Play.Run("wait 2.1");
		Assert.Equal(0, Play.Get<UISprite>("Sprite - Energy Percent").alpha);
		Assert.Equal("99 %", Play.Text("Label - Energy"));
	}

	[Theory]
	[InlineData(0.2f, true)]
	[InlineData(0.8f, false)]
	public void Bars_TooTiredToPlayShowsTheGameAndAchievementHints(float energy, bool shown)
	{
		Play.Returning(("Character_BarEnergy", energy));
		Play.Run("click Button - Game");

		Assert.Equal(shown, Play.Shown("Tuto - Game"));
		Assert.Equal(shown, Play.Shown("Tuto - Achievement"));
	}

	[Fact]
	public void Bars_JoyWhenLeavingForAMiniGameIsReadBackAsJoyDiff()
	{
		Play.Returning(("Character_BarJoy", 0.7f), ("Character_EnergyDiff", 0.4f));
		Play.Run("pause", "resume");
		// A plain pause and resume leaves joyDiff at 0. Only leaving for a mini game records the
		// 0.7 of joy.
		Assert.Equal(0, BarManager.joyDiff);

		Play.Run("click Button - Game Math", "wait 1", "click Button - Quit", "wait 1");

		Assert.Equal(0.7, BarManager.joyDiff, 0.001);
		Assert.Equal(0.4f, BarManager.energyDiff);
	}
}
