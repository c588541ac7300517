/*
 * Checks mini games: launching each one from the house and coming back, scores, the continue offer
 * and game over, coin doubling, video continues, leaderboards, screenshots and the coin jumper.
 * Answer plays the math game and Fall stands for the jumper's player falling. Everything else goes
 * through text commands and the output they log.
 */
using System;
using ColorSwitchGame;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.SceneManagement;
using Xunit;

public class MiniGameTests
{
	/// <summary>
	/// Store product id of the coin doubler, matched in the billing log and passed to
	/// DeliverPurchase.
	/// </summary>
	const string CoinsX2 = "com.garvevel.panda.coinsx2ingames";

	/// <summary>The jumper's player falls: its script, not in this code, asks the session to offer a continue.</summary>
	static void Fall()
	{
		Play.Find("GameController").SendMessage("ContinueMenu");
	}

	static void Answer(bool right)
	{
		// A question such as 3 + 4 splits into 3 and 4, giving 7. The first of the three buttons
		// whose text equals 7 (or differs from it, when right is false) is clicked; if no button
		// fits, none is clicked.
		string[] sum = Play.Text("Label - Question").Split(" + ");
		string result = (int.Parse(sum[0]) + int.Parse(sum[1])).ToString();
		for (int i = 1; i <= 3; i++)
			if ((Play.Text("Label - Answer " + i) == result) == right)
			{
				Play.Run("click Button - Answer " + i);
				return;
			}
	}

	/// <summary>
	/// Some scene names do not follow the buttons: Jumper loads Game_Rocket and Sea loads
	/// Game_Jump. An hour away takes saved food from 1 to 0.5 before launch. Quit_Time holds a
	/// DateTime in ToBinary form, written as text.
	/// </summary>
	[Theory]
	[InlineData("Game Math", "Game_Math")]
	[InlineData("Game Candy", "Game_Candy")]
	[InlineData("Game Stacker", "Game_Stacker")]
	[InlineData("Game Runner", "Game_Runner")]
	[InlineData("Game Jumper", "Game_Rocket")]
	[InlineData("Game Ninja", "Game_Ninja")]
	[InlineData("Game Sea", "Game_Jump")]
	[InlineData("Game Orbit", "Game_Orbit")]
	[InlineData("Visit", "Visit_Player")]
	public void MiniGameLaunch_SavesTimeAndBarsLoadsItsSceneAndRoomsAreRebuiltOnReturn(string button, string scene)
	{
		Play.Returning(Play.LeftAgo(3600), ("Character_BarFood", 1f));
		Play.Run("click Button - Kitchen", "wait 0.2", "click Button - " + button);
		Assert.Equal(scene, SceneManager.GetActiveScene().name);
		Assert.Equal(1, PlayerPrefs.GetInt("Character_IsPlaying"));
		// This int overload compares to 2 decimal places.
		Assert.Equal(0.5f, PlayerPrefs.GetFloat("Character_BarFood"), 2);
		Assert.InRange(DateTime.Now - DateTime.FromBinary(long.Parse(PlayerPrefs.GetString("Quit_Time"))), TimeSpan.Zero, TimeSpan.FromMinutes(1));

		Play.Run("click Button - Quit", "click Button - Kitchen", "wait 0.2");
		Assert.Equal("Room - Kitchen", Play.Find("Wall_0(Clone)").transform.parent.name);
	}

	[Fact]
	public void MiniGame_ChallengeScoreThenMissedContinueEndsInGameOverWithTheBestScore()
	{
		// While a math challenge runs, one right answer already marks it done. After the miss, the
		// continue menu times out within 5 seconds, a best score of 1 is saved and coins stay at
		// 100.
		Play.Returning(("Challenge_Index", 1), ("Challenge_Timer", 36000), ("Game_Math_Challenge", 1), ("Coins", 100));
		Play.Run("click Button - Game Math");
		Answer(true);
		Assert.Equal(1, PlayerPrefs.GetInt("Challenge_Done"));
		Assert.Equal(1, PlayerPrefs.GetInt("Game_Math_Score"));

		Answer(false);
		Assert.True(Play.Shown("Menu - Continue"));
		Play.Run("wait 5");
		Assert.True(Play.Shown("Menu - Game Over"));
		Assert.False(Play.Shown("Menu - Continue"));
		Assert.Equal(1, PlayerPrefs.GetInt("Game_Math_BestScore"));
		Assert.Equal("1", Play.Text("Label - Game Over Best Score"));
		Assert.True(Play.Get<UILabel>("Label - New Highscore").enabled);
		Assert.Equal(100, PlayerPrefs.GetInt("Coins"));

		Play.Run("click Button - Restart", "wait 0.1");
		Assert.Equal("1", Play.Text("Label - Best Score"));
		Assert.Equal("0", Play.Text("Label - Score"));
		Assert.False(Play.Shown("Menu - Game Over"));
	}

	[Fact]
	public void MiniGame_CoinsX2_UnpaidPurchaseChangesNothingButADeliveredOneDoublesGameOverCoins()
	{
		Play.Returning(("Coins", 100));
		// One coin pays 2 at game over, taking 100 to 102. Once the doubler is delivered, the next
		// round pays 4, taking 102 to 106, while the label still shows 2. An unpaid purchase
		// leaves Game_CoinX2 at 0.
		Play.Run("click Button - Game Jumper", "enter Item - Coin with Player");
		Fall();
		Play.Run("click Button - Give Up");
		Assert.Equal(102, PlayerPrefs.GetInt("Coins"));
		Assert.Contains("[Billing] Purchase " + CoinsX2 + " unpaid", Play.Output("click Button - Buy Coins x2"));
		Assert.Equal(0, PlayerPrefs.GetInt("Game_CoinX2"));

		AndroidInAppPurchaseManager.Client.DeliverPurchase(CoinsX2);
		Assert.False(Play.Find("Menu - Buy Coins x2").activeSelf);
		Play.Run("click Button - Restart", "enter Item - Coin with Player");
		Fall();
		Play.Run("click Button - Give Up");
		Assert.Equal(106, PlayerPrefs.GetInt("Coins"));
		Assert.Equal("2", Play.Text("Label - Game Over Coins"));
	}

	/// <summary>
	/// Only a finished video lets play go on; a skipped one ends in game over after 5 seconds. The
	/// continue menu closes either way.
	/// </summary>
	[Theory]
	[InlineData(ShowResult.Finished, false)]
	[InlineData(ShowResult.Skipped, true)]
	public void MiniGame_VideoContinue_OnlyAFinishedVideoSavesTheGame(ShowResult result, bool over)
	{
		Play.Returning();
		Play.Run("click Button - Game Math");
		Answer(false);
		Advertisement.result = result;
		Play.Run("click Button - Video Continue", "wait 5");
		Assert.Equal(over, Play.Shown("Menu - Game Over"));
		Assert.False(Play.Shown("Menu - Continue"));
	}

	[Fact]
	public void MiniGame_AfterAVideoContinue_TheNextMissStillEndsInGameOver()
	{
		Play.Returning();
		Play.Run("click Button - Game Math");
		Answer(false);
		Advertisement.result = ShowResult.Finished;
		// A second miss after a video continue still ends in game over within 5 seconds.
		Play.Run("click Button - Video Continue");
		Answer(false);
		Play.Run("wait 5");
		Assert.True(Play.Shown("Menu - Game Over"));
	}

	[Fact]
	public void MiniGame_LeaderBoard_SignsInFirstThenSubmitsTheBestScore()
	{
		Play.Returning(("Game_Math_BestScore", 7));
		Play.Run("click Button - Game Math");
		Answer(false);
		Play.Run("click Button - Give Up");
		// The first press only signs in; the second submits the saved best of 7, not the round's
		// 0.
		Assert.Contains("[GooglePlay] Connect", Play.Output("click Button - LeaderBoard"));
		Assert.Same(GooglePlayManager.Instance.player, LoaderGame.currentPlayer);

		string output = Play.Output("click Button - LeaderBoard");
		Assert.Contains("SubmitScore leaderboard_panda_math 7", output);
		Assert.Contains("ShowLeaderBoard leaderboard_panda_math", output);
	}

	[Fact]
	public void MiniGame_Screenshot_SharesTheCaptureWithTheScore()
	{
		Play.Returning();
		Play.Run("click Button - Game Math");
		Answer(false);
		Play.Run("click Button - Give Up");
		// 1280x720 is the stub Screen's default size, and the score is 0 after one miss.
		Assert.Contains("[Share] ShareMedia My Panda MyGame_Mathscore:0 1280x720", Play.Output("click Button - Screenshot"));
	}

	[Fact]
	public void Math_RightAnswersScoreAndAskAgainAWrongOneOffersToContinue()
	{
		Play.Returning();
		Play.Run("click Button - Game Math");
		Answer(true);
		Answer(true);
		Assert.Equal("2", Play.Text("Label - Score"));
		Assert.False(Play.Shown("Menu - Continue"));

		Answer(false);
		Assert.Equal("2", Play.Text("Label - Score"));
		Assert.True(Play.Shown("Menu - Continue"));
	}

	[Fact]
	public void ColourSwitch_OnlyThePlayerPicksUpACoinForBonusCoinsAndAScore()
	{
		Play.Returning();
		Play.Run("click Button - Game Jumper");
		// The first coin sits under Section 1. A coin touching another coin's clone scores
		// nothing. Touching the player adds 2 coins and 1 point and removes the coin. After 5.1
		// seconds, Section 0 is gone and Section 1 remains.
		Assert.Equal(6, Play.Get<CSGGameController>("GameController").sectionGap);
		Assert.Equal("Section 1", Play.Find("Coin(Clone)").transform.parent.name);

		Play.Run("enter Item - Coin with Coin(Clone)");
		Assert.Equal("0", Play.Text("Label - Coins"));
		Play.Run("enter Item - Coin with Player");
		Assert.Equal("2", Play.Text("Label - Coins"));
		Assert.Equal("1", Play.Text("Label - Score"));
		Assert.DoesNotContain(EngineLoop.Objects(), go => go.name == "Item - Coin");

		Play.Run("wait 5.1");
		Assert.DoesNotContain(EngineLoop.Objects(), go => go.name == "Section 0");
		Assert.Contains(EngineLoop.Objects(), go => go.name == "Section 1");
	}

	[Theory]
	[InlineData(0, "[Sound] play Coins")]
	[InlineData(1, "")]
	public void JumperSound_CoinPickupPlaysTheCoinsSoundUnlessMuted(int mute, string sound)
	{
		Play.Returning(("Mute", mute));
		Play.Run("click Button - Game Jumper");
		// When muted, the pickup logs nothing, so the trimmed output is empty.
		Assert.Equal(sound, Play.Output("enter Item - Coin with Player").Trim());
	}
}
