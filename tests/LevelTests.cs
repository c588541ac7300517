/*
 * Checks levelling. Bath points past 100 raise the level, and the bonus buttons on the level-up
 * screen open shops at the new level's item.
 */
using UnityEngine;
using Xunit;

public class LevelTests
{
	[Fact]
	public void Level_BoostedBathPointsPass100ForALevelThatUnlocksTheShops()
	{
		// Starting at 85 points, the boosted bath is expected to pass 100, giving level 3 with 7
		// points left over.
		Play.Returning(("Level", 2), ("BarLevel", 85), ("Level_Boost", 10f), ("Dirt_Time", 72001f));
		Play.Run("click Button - Bathroom", "wait 0.25");
		Play.Run(CareTests.Scrub(1, 21));
		Play.Run(CareTests.Rinse(1));

		Assert.Equal(3, PlayerPrefs.GetInt("Level"));
		Assert.Equal(7, PlayerPrefs.GetInt("BarLevel"));
		Assert.Equal("3", Play.Text("Label - Level"));
		// Reaching level 3 also shows the rate prompt.
		Assert.True(Play.Shown("Menu - Level Up"));
		Assert.True(Play.Shown("Menu - Rate"));

		Assert.Contains("[Sound] play levelBonus", Play.Output("click Button - Level Bonus Skin"));
		Assert.True(Play.Shown("Menu - Dressing"));
		Assert.Equal("300", Play.Text("Label - Price"));
	}

	/// <summary>A sleeping pet one level under, woken in the bedroom: the level-up screen shows.</summary>
	static void WakeAtLevel(int level)
	{
		Play.Returning(("Level", level - 1), ("Character_IsSleeping", 1));
		Play.Run("click Button - Bedroom", "wait 0.25", "click Button - Lamp", "wait 1");
		Assert.True(Play.Shown("Menu - Level Up"));
	}

	/// <summary>
	/// At level 3, each of the four slots is expected at a price of 300.
	/// </summary>
	[Theory]
	[InlineData("Hat")]
	[InlineData("Eyes")]
	[InlineData("Cloth")]
	[InlineData("Glasses")]
	public void Level_DressingBonusShortcutOpensTheItemOfTheCurrentLevel(string slot)
	{
		WakeAtLevel(3);
		Play.Run("click Button - Level Bonus " + slot);

		Assert.True(Play.Shown("Menu - Dressing"));
		Assert.Equal("300", Play.Text("Label - Price"));
	}

	/// <summary>
	/// Each of the nineteen slots opens its room's deco menu, and at level 5 every one is expected
	/// at 500. In both theories the expected price is 100 times the level.
	/// </summary>
	[Theory]
	[InlineData("LivingSky", "Menu - Living Deco")]
	[InlineData("LivingGround", "Menu - Living Deco")]
	[InlineData("LivingCarpet", "Menu - Living Deco")]
	[InlineData("LivingLeft", "Menu - Living Deco")]
	[InlineData("LivingRight", "Menu - Living Deco")]
	[InlineData("KitchenWall", "Menu - Kitchen Deco")]
	[InlineData("KitchenFridge", "Menu - Kitchen Deco")]
	[InlineData("KitchenTable", "Menu - Kitchen Deco")]
	[InlineData("KitchenWindow", "Menu - Kitchen Deco")]
	[InlineData("BathroomWall", "Menu - Bathroom Deco")]
	[InlineData("BathroomGround", "Menu - Bathroom Deco")]
	[InlineData("BathroomCarpet", "Menu - Bathroom Deco")]
	[InlineData("BathroomMirror", "Menu - Bathroom Deco")]
	[InlineData("BathroomTowel", "Menu - Bathroom Deco")]
	[InlineData("RoomWall", "Menu - Room Deco")]
	[InlineData("RoomShelf", "Menu - Room Deco")]
	[InlineData("RoomPillow", "Menu - Room Deco")]
	[InlineData("RoomBed", "Menu - Room Deco")]
	[InlineData("RoomLamp", "Menu - Room Deco")]
	public void Level_DecoBonusShortcutOpensTheRoomSlotAtTheItemOfTheCurrentLevel(string slot, string menu)
	{
		WakeAtLevel(5);
		Play.Run("click Button - Level Bonus " + slot);

		Assert.True(Play.Shown(menu));
		Assert.Equal("500", Play.Text("Label - Price"));
	}

	[Fact]
	public void Level_MarketBonusShortcutOpensTheMarketOfTheCurrentLevel()
	{
		// At level 5 the market opens on FastFood, not Fruit, with no lock.
		WakeAtLevel(5);
		Play.Run("click Button - Level Bonus Market");

		Assert.True(Play.Shown("Market - FastFood"));
		Assert.False(Play.Shown("Market - Fruit"));
		Assert.False(Play.Shown("Menu - Market Lock"));
	}
}
