/*
 * Checks the visit to another player's home and its reward. Like counts and the sky are rolled
 * from the level. A like is saved, and the reward is a sticker that reaches the album, or diamonds
 * once sticker progress is high enough. Randomness is seeded by Play.Launch, so the ranges checked
 * stay stable.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class VisitorTests
{
	[Fact]
	public void Visitor_RolledFromTheLevelLikedAndItsStickerReachesTheAlbum()
	{
		Play.Returning(("Level", 8), ("Stickers_Progress", 3));
		Play.Run("click Button - Visit");
		int likes = int.Parse(Play.Text("Label - Like"));
		// At level 8 the likes must fall between 8 and 9 × 8 + 9 = 81.
		Assert.InRange(likes, 8, 9 * 8 + 9);
		Transform living = Play.Find("Room - Living").transform;
		// The living room must hold one of sky clones 1 to 5.
		Assert.Contains(Enumerable.Range(1, 5), n => Enumerable.Range(0, living.childCount).Any(i => living.GetChild(i).name == "Sky_" + n + "(Clone)"));

		// Liking adds one to the label and saves Travel_Like_Give as 1. At progress 3 the reward
		// is one sticker.
		Play.Run("click Button - Like", "click Button - Reward");
		Assert.Equal((likes + 1).ToString(), Play.Text("Label - Like"));
		Assert.Equal(1, PlayerPrefs.GetInt("Travel_Like_Give"));
		Assert.True(Play.Shown("Sprite - Reward Sticker"));
		Assert.Equal("1", Play.Text("Label - Reward"));

		Play.Run("click Button - Quit");
		Assert.Equal("_Main", SceneManager.GetActiveScene().name);
		// Back in the main scene, the album shows 3 + 1 = 4 stickers.
		Play.Run("click Button - Album");
		Assert.Equal("4", Play.Text("Label - Stickers"));
		Assert.Equal(0, PlayerPrefs.GetInt("Stickers_Won"));
	}

	[Fact]
	public void Visitor_RewardWithEnoughStickers_PaysOneToTenDiamondsInstead()
	{
		// At progress 79 the reward pays 1 to 10 diamonds instead. The label shows the same
		// amount, and no sticker sprite is shown.
		Play.Returning(("Stickers_Progress", 79));
		Play.Run("click Button - Visit", "click Button - Reward");
		int paid = PlayerPrefs.GetInt("Diamonds");
		Assert.InRange(paid, 1, 10);
		Assert.Equal(paid.ToString(), Play.Text("Label - Reward"));
		Assert.True(Play.Shown("Sprite - Reward Diamonds"));
		Assert.False(Play.Shown("Sprite - Reward Sticker"));
		Assert.Equal(0, PlayerPrefs.GetInt("Stickers_Won"));
	}
}
