/*
 * Covers the prize wheel: spinning starts a saved one-day countdown. A prize is paid only after
 * the pointer repeatedly reports the segment it rests on, and the spin is offered again when the
 * countdown ends, including time spent away.
 */
using UnityEngine;
using Xunit;

public class WheelTests
{
	[Fact]
	public void Wheel_SpinPaysTheSegmentItStopsOnOnceItHasSlowedToThree()
	{
		Play.Returning(("Diamonds", 1));
		Play.Run("click Button - Wheel", "click Button - Spin");
		// The spin saves 86400 seconds, one day, on the countdown and hides the back button until
		// a prize is paid.
		Assert.Equal(86400, PlayerPrefs.GetInt("Wheel_Timer"));
		Assert.True(Play.Shown("Menu - Wheel Timer"));
		Assert.False(Play.Shown("Button - Wheel Back"));

		Rigidbody2D wheel = Play.Get<Rigidbody2D>("Wheel");
		while (wheel.angularVelocity > 4) Play.Run("wait 0.025");
		// One pointer report is not enough, so diamonds stay at 1.
		Play.Run("stay Wheel Pointer with Diamonds x10");
		Assert.Equal(1, PlayerPrefs.GetInt("Diamonds"));

		// After two more reports the prize is paid, 1 + 10 = 11. The wheel is stopped, WheelCount
		// is 1, and the spin button is hidden.
		Play.Run("stay Wheel Pointer with Diamonds x10", "stay Wheel Pointer with Diamonds x10");
		Assert.Equal(11, PlayerPrefs.GetInt("Diamonds"));
		Assert.Equal(0, wheel.angularVelocity);
		Assert.Equal(1, PlayerPrefs.GetInt("WheelCount"));
		Assert.True(Play.Shown("Prize - Diamonds x10"));
		Assert.True(Play.Shown("Button - Wheel Back"));
		Assert.Contains("Button - Spin is hidden", Play.Output("click Button - Spin"));
	}

	[Fact]
	public void Wheel_ClosedBeforeTheWheelStops_ReopensOnTheCountdown()
	{
		Play.Returning();
		// Spinning clears the wheel badge. Relaunching before the wheel stops opens on the
		// countdown, not the spin menu.
		Play.Run("click Button - Wheel", "click Button - Spin");
		Assert.False(Play.Shown("Badge - wheelNotifs"));

		Play.Launch();
		Play.Run("click Button - Wheel");
		Assert.True(Play.Shown("Menu - Wheel Timer"));
		Assert.False(Play.Shown("Menu - Wheel Spin"));
	}

	[Theory]
	[InlineData("Diamonds x2", "Diamonds", 2)]
	[InlineData("Sticker x1", "Stickers_Progress", 1)]
	[InlineData("Coins x50", "Coins", 50)]
	[InlineData("Potion Energy x5", "PotionEnergy", 5)]
	public void Wheel_EachSegment_PaysItsOwnPrize(string segment, string key, int amount)
	{
		Play.Returning();
		// Thirty seconds lets the wheel settle before the pointer reports the chosen segment,
		// whose prize is checked against its own key.
		Play.Run("click Button - Wheel", "click Button - Spin", "wait 30", "stay Wheel Pointer with " + segment);
		Assert.Equal(amount, PlayerPrefs.GetInt(key));
		Assert.True(Play.Shown("Prize - " + segment));
	}

	[Fact]
	public void Wheel_Countdown_RunsOnWhileAwayThenOffersTheSpinAgain()
	{
		// Quit_Time is set 5 seconds back, so the time away counts down the saved 8 second timer,
		// and the label shows 2 seconds left.
		Play.Returning(Play.LeftAgo(5), ("WheelCount", 1), ("Wheel_Timer", 8));
		Play.Run("click Button - Wheel");
		Assert.True(Play.Shown("Menu - Wheel Timer"));
		Assert.False(Play.Shown("Menu - Wheel Spin"));
		Assert.Equal("00:00:02", Play.Text("Label - Wheel Timer"));

		// Three more seconds end the countdown. WheelCount resets to 0 and the spin menu and badge
		// return.
		Play.Run("wait 3");
		Assert.Equal(0, PlayerPrefs.GetInt("WheelCount"));
		Assert.True(Play.Shown("Menu - Wheel Spin"));
		Assert.False(Play.Shown("Menu - Wheel Timer"));
		Assert.True(Play.Shown("Badge - wheelNotifs"));
	}
}
