/*
 * Walks a first launch through the whole tutorial: the intro gift, feeding, washing with the
 * sponge, the shower and the lamp. Each step is checked by the arrow or room that appears next,
 * and the rewards saved at the end are checked last. It starts from empty prefs instead of
 * Play.Returning, so no Tuto or Quit_Time is saved.
 */
using UnityEngine;
using Xunit;

public class TutorialTests
{
	[Fact]
	public void Tutorial_FirstLaunchWalksEveryStepThenGivesLevelPointsAndTheBonusOnce()
	{
		PlayerPrefs.DeleteAll();
		Play.Launch();
		Assert.True(Play.Shown("Menu - Intro"));
		Assert.False(Play.Shown("Menu - Bars"));
		Assert.False(Play.Shown("Character"));

		Play.Run("click Button - Gift", "wait 4.1");
		Assert.False(Play.Shown("Menu - Intro"));
		Assert.True(Play.Shown("Arrow - Kitchen"));
		Assert.True(Play.Shown("Button - Skip"));

		// Dropping the banana uses it up, leaving 0, and moves the tutorial on to the bathroom
		// with the head collider back on.
		Play.Run("drag Banane", "enter Collider - Food Container with Banane");
		Assert.Equal(0, PlayerPrefs.GetInt("Banane"));
		Assert.True(Play.Shown("Room - Bathroom"));
		Assert.False(Play.Shown("Room - Kitchen"));
		Assert.True(Play.Get<Collider>("Collider - Head").enabled);

		Play.Run("click Button - Bathroom", "wait 0.25");
		Assert.True(Play.Shown("Arrow - Sponge"));
		// All 21 bubbles must be touched by the sponge before the shower arrow appears.
		for (int i = 1; i <= 21; i++) Play.Run("enter Bubble " + i + " with Collider - Sponge");
		Assert.True(Play.Shown("Arrow - Shower"));

		Play.Run("press Button - Shower");
		Assert.True(Play.Shown("Arrow - Lamp"));

		// Lamp on and off, then 3 seconds, ends the tutorial. It saves Tuto 0, level 2, BarLevel
		// 1, 50 coins and the one-time Bonus, and hides the skip button.
		Play.Run("click Button - Lamp", "click Button - Lamp", "wait 3");
		Assert.Equal(0, PlayerPrefs.GetInt("Tuto"));
		Assert.Equal(2, PlayerPrefs.GetInt("Level"));
		Assert.Equal(1, PlayerPrefs.GetInt("BarLevel"));
		Assert.Equal(50, PlayerPrefs.GetInt("Coins"));
		Assert.Equal(1, PlayerPrefs.GetInt("Bonus"));
		Assert.True(Play.Shown("Menu - Bars"));
		Assert.True(Play.Shown("Room - Kitchen"));
		Assert.False(Play.Shown("Button - Skip"));
		Assert.False(Play.Shown("Arrow - Lamp"));
	}
}
