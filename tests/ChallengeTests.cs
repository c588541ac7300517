/*
 * Checks the timed challenge: claiming its reward, its end while the player is away, and the
 * achievements button.
 */
using UnityEngine;
using Xunit;

public class ChallengeTests
{
	/// <summary>
	/// Indexed by Challenge_Index; each entry names the object expected to show for that game.
	/// </summary>
	static readonly string[] Games = { "Math", "Candy", "Stacker", "Runner", "Rocket", "Ninja", "Jump", "Orbit" };

	[Fact]
	public void Challenge_ReachedTargetIsClaimedOnceForItsDiamondsThenWaits()
	{
		// 5000 seconds is 1:23:20, and the label is expected one second lower. Two claims add the
		// 5 diamonds only once, taking 1 to 6, and restart the wait at 10800.
		Play.Returning(("Challenge_Index", 0), ("Challenge_Timer", 5000), ("Challenge_Done", 1), ("Game_Math_Score", 10), ("Diamonds", 1));
		Play.Run("click Button - Challenge");
		Assert.Equal("5", Play.Text("Label - Challenge Reward"));
		Assert.Equal("10", Play.Text("Label - Challenge Score"));
		Assert.Equal("01:23:19", Play.Text("Label - Challenge Timer"));

		Play.Run("click Button - Get Reward", "click Button - Get Reward");
		Assert.Equal(6, PlayerPrefs.GetInt("Diamonds"));
		Assert.Equal("5", Play.Text("Label - Challenge Reward Won"));
		Assert.Equal(10800, PlayerPrefs.GetInt("Challenge_Timer"));
		Assert.Equal(1, PlayerPrefs.GetInt("challenger"));
		Assert.True(Play.Shown("Menu - Challenge Wait"));
		Assert.True(Play.Shown("Badge - achievementNotifs"));
	}

	[Theory]
	[InlineData(0, true)]
	[InlineData(10, false)]
	public void Challenge_TimeRunOutWhileAway_StartsANewGameOnlyIfTheTargetWasMissed(int score, bool renewed)
	{
		// 30 seconds left and 40 away end the challenge at -10. A missed target of 10 starts
		// another game with 36000 seconds, while a met target keeps index 0 and the -10.
		Play.Returning(Play.LeftAgo(40), ("Challenge_Index", 0), ("Challenge_Timer", 30), ("Game_Math_Score", score), ("Challenge_Done", score >= 10 ? 1 : 0));
		Play.Run("click Button - Challenge", "wait 1");
		int index = PlayerPrefs.GetInt("Challenge_Index");
		Assert.Equal(renewed, index != 0);
		Assert.Equal(renewed ? 36000 : -10, PlayerPrefs.GetInt("Challenge_Timer"));
		Assert.Equal(renewed, Play.Shown(Games[index]));
	}

	[Fact]
	public void Challenge_Achievements_FirstPressSignsInAndTheNextSendsTheCounts()
	{
		Play.Returning(("challenger", 2), ("photographer", 1));
		Play.Run("click Button - Challenge");
		// The first press only signs in. The second sends the saved counts and then resets
		// challenger to 0.
		string signIn = Play.Output("click Button - Achievements");
		Assert.Contains("[GooglePlay] Connect", signIn);
		Assert.DoesNotContain("IncrementAchievementById", signIn);
		Assert.Same(GooglePlayManager.Instance.player, IDManager.currentPlayer);

		string sent = Play.Output("click Button - Achievements");
		Assert.Contains("IncrementAchievementById YOUR_ACHIEVEMENT_ID_CHALLENGER 2", sent);
		Assert.Contains("UnlockAchievementById YOUR_ACHIEVEMENT_ID_PHOTOGRAPHER", sent);
		Assert.Contains("ShowAchievementsUI", sent);
		Assert.Equal(0, PlayerPrefs.GetInt("challenger"));
	}
}
