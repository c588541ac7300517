/*
 * Checks daily bonuses, timed offers and launches from notifications, through saved values, text
 * commands and what the bonus menus show. Play.LeftAgo sets how long ago the last session ended.
 */
using UnityEngine;
using Xunit;

public class BonusTests
{
	[Fact]
	public void Bonus_NewDayPaysTheDaysCoinsOnceAndPreviewsTomorrow()
	{
		// One day away on day 1 with 10 coins is expected to pay 100, giving 110. The day moves to
		// 2, and tomorrow's preview shows 5 diamonds.
		Play.Returning(Play.LeftAgo(86400), ("Bonus", 1), ("Coins", 10));
		Play.Run("wait 1.5");
		Assert.Equal(110, PlayerPrefs.GetInt("Coins"));
		Assert.Equal(2, PlayerPrefs.GetInt("Bonus"));
		Assert.True(Play.Shown("Sprite - Bonus Coins"));
		Assert.Equal("100", Play.Text("Label - Bonus"));
		Assert.True(Play.Shown("Sprite - Tomorrow Diamonds"));
		Assert.Equal("5", Play.Text("Label - Bonus Tomorrow"));

		// Closing, pausing, resuming and waiting again must not pay a second time: the menu stays
		// shut and coins stay at 110.
		Play.Run("click Button - Bonus Close", "pause", "resume", "wait 1.5");
		Assert.False(Play.Shown("Menu - Bonus"));
		Assert.Equal(110, PlayerPrefs.GetInt("Coins"));
	}

	/// <summary>
	/// Day 1 with no time away pays nothing but still previews. Day 7 with five days away is
	/// expected on day 5 with 10 diamonds paid. Day 7 with one day away moves to 8, past the table,
	/// so nothing is paid or previewed. No row pays coins.
	/// </summary>
	[Theory]
	[InlineData(1, 0, 1, 0, false, true)]
	[InlineData(7, 5, 5, 10, true, true)]
	[InlineData(7, 1, 8, 0, false, false)]
	public void Bonus_DayIndexAtLaunch_PaysOnlyOnANewDayWithinTheTable(int day, int daysAway, int dayAfter, int diamonds, bool paid, bool preview)
	{
		Play.Returning(Play.LeftAgo(daysAway * 86400), ("Bonus", day));
		Play.Run("wait 3");
		Assert.Equal(dayAfter, PlayerPrefs.GetInt("Bonus"));
		Assert.Equal(diamonds, PlayerPrefs.GetInt("Diamonds"));
		Assert.Equal(0, PlayerPrefs.GetInt("Coins"));
		Assert.Equal(paid, Play.Shown("Menu - Bonus"));
		Assert.Equal(preview, Play.Find("Menu - Bonus Tomorrow").activeSelf);
	}

	[Fact]
	public void Bonus_SpecialOffer_CountsDownTheSavedTimeLessTimeAwayThenEnds()
	{
		// 605 saved seconds less 600 away leave about five, so the vignette reads 00:03 a second
		// in. Four seconds later the offer has ended, Special_Offer is 2 and the timer is reset to
		// 1800.
		Play.Returning(Play.LeftAgo(600));
		PlayerPrefs.SetInt("Special_Offer_Timer", 605);
		Play.Find("BonusManager").SendMessage("SpecialOffer");
		Play.Run("wait 1");
		Assert.True(Play.Shown("Menu - Special Offer"));
		Assert.True(Play.Shown("Button - Special Offer Vignette"));
		Assert.Equal("00:03", Play.Text("Label - Offer Timer Vignette"));

		Play.Run("wait 4");
		Assert.Equal(2, PlayerPrefs.GetInt("Special_Offer"));
		Assert.Equal(1800, PlayerPrefs.GetInt("Special_Offer_Timer"));
		Assert.False(Play.Shown("Button - Special Offer Vignette"));
	}

	[Fact]
	public void Bonus_OneShotOffer_NeverRefusesItAndNoSecondOfferShowsThatDay()
	{
		Play.Returning();
		Play.Find("BonusManager").SendMessage("OneShotOffer");
		Play.Run("wait 0.5");
		Assert.True(Play.Shown("Menu - One Shot Offer"));

		// Refusing for good stores 2, and a special offer asked for later the same day stays
		// hidden.
		Play.Run("click Button - One Shot Offer Never");
		Assert.Equal(2, PlayerPrefs.GetInt("One_Shot_Offer"));
		Assert.False(Play.Shown("Menu - One Shot Offer"));

		Play.Find("BonusManager").SendMessage("SpecialOffer");
		Play.Run("wait 0.5");
		Assert.False(Play.Shown("Menu - Special Offer"));
	}

	[Theory]
	[InlineData(4, 23)]
	[InlineData(1, 3)]
	public void Bonus_LaunchFromNotification_OnlyNumberFourGivesTwentyDiamonds(int notification, int diamonds)
	{
		// Only launch id 4 adds 20 diamonds, taking 3 to 23; id 1 leaves 3.
		Play.Returning(("Diamonds", 3));
		Game.Launch(notification);
		Play.Run("wait 1");
		Assert.Equal(diamonds, PlayerPrefs.GetInt("Diamonds"));
		Assert.Equal(diamonds.ToString(), Play.Text("Label - Diamonds"));
	}

	[Fact]
	public void Bonus_OpenedFromNotificationFourAfterResumesAndAMiniGame_PaysTwentyDiamondsOnce()
	{
		Play.Returning(("Diamonds", 3));
		Play.Run("click Button - Game Math", "wait 1", "click Button - Quit", "wait 1", "pause", "resume", "pause");
		// The id is set just before the last resume, after a mini game and earlier resumes; 23
		// shows the diamonds were paid once.
		AndroidNotificationManager.Instance.launchNotificationId = 4;
		Play.Run("resume", "wait 1");
		Assert.Equal(23, PlayerPrefs.GetInt("Diamonds"));
	}
}
