/*
 * Exercises the food market, feeding, dressing and room decoration shops. Each test checks coin
 * and diamond balances, saved item counts and ownership keys, new-item badges and the objects
 * spawned into the scene. Purchases are read back through PlayerPrefs, while spawned items are
 * counted by name in EngineLoop.Objects(), so a test sees both what was saved and what is on
 * screen. Several tests browse and then close a menu, or relaunch with Play.Launch, to show that
 * only a bought or chosen item is kept.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class ShopTests
{
	/// <summary>
	/// Counts live objects by exact name. Tests expect 1 to prove an item was spawned once and not
	/// duplicated.
	/// </summary>
	static int Count(string name)
	{
		return EngineLoop.Objects().Count(go => go.name == name);
	}

	[Fact]
	public void FoodMarket_BuyingFruitSpendsCoinsCountsItAndMarksWhatIsUnaffordable()
	{
		// Two strawberries bought with 12 coins leave 2, so each costs 5: 12 - 2 × 5 = 2. Both the
		// Fraise stock and the buyer count reach 2.
		Play.Returning(("Coins", 12), ("Character_BarFood", 0.5f));
		Play.Run("click Button - Market", "click Button - BuyFraise", "click Button - BuyFraise");

		Assert.Equal(2, PlayerPrefs.GetInt("Coins"));
		Assert.Equal("2", Play.Text("Label - Coins"));
		Assert.Equal(2, PlayerPrefs.GetInt("Fraise"));
		Assert.Equal(2, PlayerPrefs.GetInt("buyer"));
		// With 2 coins left, the first No Coin cover appears over the market.
		Assert.True(Play.Shown("Market - No Coin 1"));

		// The 0.25 second wait lets the kitchen finish opening before the fruit is dragged onto
		// the food container and dropped.
		Play.Run("click Button - Market Close", "click Button - Kitchen", "wait 0.25", "drag Fraise", "enter Collider - Food Container with Fraise", "release Fraise");
		Assert.Equal(1, PlayerPrefs.GetInt("Fraise"));
		// Eating one strawberry takes the stock from 2 to 1 and raises food from 0.5 to 0.6.
		Assert.Equal(0.6f, BarManager.foodNow, 2);
		Assert.Contains("EAT_ANY_STATE", Play.Get<Animator>("Character").triggers);
	}

	[Theory]
	[InlineData(0, 0.5f, false)]
	[InlineData(1, 1.2f, true)]
	public void Feeding_NoneLeftIsNotEatenAndAFullPetRefusesOnFull(int count, float food, bool full)
	{
		Play.Returning(("Fraise", count), ("Character_BarFood", food));
		Play.Run("click Button - Kitchen", "wait 0.25", "drag Fraise", "enter Collider - Food Container with Fraise", "release Fraise");

		Assert.Equal(count, PlayerPrefs.GetInt("Fraise"));
		Assert.Equal(food, BarManager.foodNow, 2);
		Assert.DoesNotContain("EAT_ANY_STATE", Play.Get<Animator>("Character").triggers);
		Assert.Equal(full, Play.Get<Animator>("Character").triggers.Contains("FOOD_FULL"));
	}

	[Fact]
	public void Market_PagesWrapAroundLockAboveTheLevelAndPotionsCostDiamonds()
	{
		Play.Returning(("Diamonds", 3));
		// Previous from the opening fruit page wraps round to the potion page, which is not locked
		// at the starting level.
		Play.Run("click Button - Market", "click Button - Market Previous");
		Assert.True(Play.Shown("Market - Potion"));
		Assert.False(Play.Shown("Market - Fruit"));
		Assert.False(Play.Shown("Menu - Market Lock"));

		// The energy potion costs one diamond, taking 3 down to 2, after which the third No
		// Diamonds cover shows.
		Play.Run("click Button - BuyPotionEnergy");
		Assert.Equal(2, PlayerPrefs.GetInt("Diamonds"));
		Assert.Equal(1, PlayerPrefs.GetInt("PotionEnergy"));
		Assert.True(Play.Shown("Market - No Diamonds 3"));

		Play.Run("click Button - Market Next");
		Assert.True(Play.Shown("Market - Fruit"));
		// Next from potions returns to fruit. Two more Next presses reach the drink page, locked
		// with level 2 shown as required.
		Play.Run("click Button - Market Next", "click Button - Market Next");
		Assert.True(Play.Shown("Market - Drink"));
		Assert.True(Play.Shown("Menu - Market Lock"));
		Assert.Equal("2", Play.Text("Label - Market Lock Level"));
	}

	[Fact]
	public void Market_TheFirstTierShortOfMoneyAndTheDearerOnesAreCovered()
	{
		// From 15 coins only the coconut is bought, at 10, leaving 5. The brochette is refused
		// first, the melon is refused once 5 remain, and the potion is refused because it needs
		// diamonds and there are none.
		Play.Returning(("Coins", 15));
		Play.Run("click Button - Market", "click Button - BuyBrochetteDeFruit", "click Button - BuyCoco", "click Button - BuyMelon", "click Button - Market Previous", "click Button - BuyPotionEnergy");
		Assert.Equal(5, PlayerPrefs.GetInt("Coins"));
		Assert.Equal(1, PlayerPrefs.GetInt("Coco"));
		Assert.Equal(0, PlayerPrefs.GetInt("Melon") + PlayerPrefs.GetInt("BrochetteDeFruit") + PlayerPrefs.GetInt("PotionEnergy"));
		Assert.Equal(0, PlayerPrefs.GetInt("Diamonds"));
	}

	[Fact]
	public void Shops_ClosingAMenuPutsBackTheSavedItems()
	{
		Play.Returning(("Level", 5));
		// The next hat is browsed and the menu closed without buying, so the saved hat 0 must be
		// back as the only child on the hat anchor. The sky follows the same rule.
		Play.Run("click Button - Dressing", "wait 0.2", "click Tab - Hat", "click Button - Hat Next", "click Button - Dressing Close");
		Assert.Equal("Hat0(Clone)", Play.Find("Character Hat").transform.GetChild(0).name);
		Assert.Equal(1, Play.Find("Character Hat").transform.childCount);
		Play.Run("click Button - Living Deco", "click Tab - Sky", "click Button - Sky Next", "click Button - Living Deco Close");
		Assert.Contains(EngineLoop.Objects(), go => go.name == "Sky_0(Clone)");
		Assert.DoesNotContain(EngineLoop.Objects(), go => go.name == "Sky_1(Clone)");
	}

	[Fact]
	public void Market_NewMarketBadgeShowsOnlyOnTheFirstVisitAtItsLevel()
	{
		// At level 2 the third page shows the New Market badge and saves Market2_Notifs as 1.
		// Leaving that page and coming back must not show the badge again.
		Play.Returning(("Level", 2));
		Play.Run("click Button - Market", "click Button - Market Next", "click Button - Market Next");
		Assert.True(Play.Shown("Sprite - New Market"));
		Assert.Equal(1, PlayerPrefs.GetInt("Market2_Notifs"));

		Play.Run("click Button - Market Previous", "click Button - Market Next");
		Assert.False(Play.Shown("Sprite - New Market"));
	}

	[Theory]
	[InlineData(0.5f, true)]
	[InlineData(1.2f, false)]
	public void DragEat_DraggingFoodOpensTheMouthAndReleasingPutsItBack(float food, bool excited)
	{
		Play.Returning(("Character_BarFood", food));
		Play.Run("click Button - Kitchen", "wait 0.25", "drag Fraise");
		Assert.True(Play.Get<Collider>("Collider - Food Container").enabled);
		Assert.False(Play.Get<Collider>("Collider - Head").enabled);
		Assert.Equal(excited, Play.Get<Animator>("Character").triggers.Contains("FOOD_EXCITING"));

		// Releasing the fruit off the container, then waiting 1.1 seconds, restores both colliders
		// and shows disappointment.
		Play.Run("release Fraise", "wait 1.1");
		Assert.False(Play.Get<Collider>("Collider - Food Container").enabled);
		Assert.True(Play.Get<Collider>("Collider - Head").enabled);
		Assert.Contains("FOOD_DISAPOINTED", Play.Get<Animator>("Character").triggers);
	}

	[Fact]
	public void Dressing_BuyingAHatWithCoinsPutsItOnThePet()
	{
		// The hat costs 100, so 150 coins leave 50. The hat is saved as owned and worn (HatInit
		// 1), it adds 1 to Level_Boost, and exactly one clone is spawned.
		Play.Returning(("Coins", 150));
		Play.Run("click Button - Dressing", "wait 0.2", "click Tab - Hat", "click Button - Hat Next", "click Button - Hat Purchase");

		Assert.Equal(50, PlayerPrefs.GetInt("Coins"));
		Assert.Equal(1, PlayerPrefs.GetInt("Character_Custom_Hat1"));
		Assert.Equal(1, PlayerPrefs.GetInt("Character_Custom_HatInit"));
		Assert.Equal(1, PlayerPrefs.GetFloat("Level_Boost"));
		Assert.Equal(1, Count("Hat1(Clone)"));
		Assert.True(Play.Shown("Button - On"));
		Assert.Contains("DRESSING", Play.Get<Animator>("Character").triggers);
	}

	[Fact]
	public void Dressing_WornItemsAreOnThePetFromLaunch()
	{
		// The Init keys pick the worn hat 2 and skin 3. After one second of play they must be
		// spawned and applied from launch without any menu.
		Play.Returning(("Character_Custom_Hat2", 1), ("Character_Custom_HatInit", 2), ("Character_Custom_Skin3", 1), ("Character_Custom_SkinInit", 3));
		Play.Run("wait 1");

		Assert.Equal(1, Count("Hat2(Clone)"));
		// The null-conditional makes a missing texture fail the equality instead of throwing.
		Assert.Equal("Skin3", Play.Get<SkinnedMeshRenderer>("Character Body").materials[0].mainTexture?.name);
	}

	[Theory]
	[InlineData("Living", "Dressing", "Skin", "Character_Custom_Skin")]
	[InlineData("Living", "Dressing", "Hat", "Character_Custom_Hat")]
	[InlineData("Living", "Dressing", "Cloth", "Character_Custom_Cloth")]
	[InlineData("Living", "Living Deco", "Sky", "Living_Custom_Sky")]
	[InlineData("Living", "Living Deco", "Living Ground", "Living_Custom_Ground")]
	[InlineData("Living", "Living Deco", "Living Carpet", "Living_Custom_Carpet")]
	[InlineData("Living", "Living Deco", "Left", "Living_Custom_Left")]
	[InlineData("Living", "Living Deco", "Right", "Living_Custom_Right")]
	[InlineData("Kitchen", "Kitchen Deco", "Kitchen Wall", "Kitchen_Custom_Wall")]
	[InlineData("Kitchen", "Kitchen Deco", "Fridge", "Kitchen_Custom_Fridge")]
	[InlineData("Kitchen", "Kitchen Deco", "Table", "Kitchen_Custom_Table")]
	[InlineData("Kitchen", "Kitchen Deco", "Window", "Kitchen_Custom_Window")]
	[InlineData("Bathroom", "Bathroom Deco", "Bathroom Wall", "Bathroom_Custom_Wall")]
	[InlineData("Bathroom", "Bathroom Deco", "Bathroom Ground", "Bathroom_Custom_Ground")]
	[InlineData("Bathroom", "Bathroom Deco", "Bathroom Carpet", "Bathroom_Custom_Carpet")]
	[InlineData("Bathroom", "Bathroom Deco", "Mirror", "Bathroom_Custom_Mirror")]
	[InlineData("Bathroom", "Bathroom Deco", "Towel", "Bathroom_Custom_Towel")]
	[InlineData("Bedroom", "Room Deco", "Room Wall", "Room_Custom_Wall")]
	[InlineData("Bedroom", "Room Deco", "Shelf", "Room_Custom_Shelf")]
	[InlineData("Bedroom", "Room Deco", "Pillow", "Room_Custom_Pillow")]
	[InlineData("Bedroom", "Room Deco", "Room Lamp", "Room_Custom_Lamp")]
	public void Shops_ShortOfCoinsACoinItemIsNotBoughtAndAnItemWithoutBoostHidesTheBoostPanel(string room, string menu, string slot, string key)
	{
		// For every slot with 50 coins and 10 diamonds, the first next item is not bought, nothing
		// is spent, and the level boost panel shows. The second item hides that panel and is
		// bought for all 10 diamonds, ending at 0.
		Play.Returning(("Level", 2), ("Coins", 50), ("Diamonds", 10));
		Play.Run("click Button - " + room, "wait 0.2", "click Button - " + menu, "wait 0.2", "click Tab - " + slot, "click Button - " + slot + " Next", "click Button - " + slot + " Purchase");
		Assert.Equal(0, PlayerPrefs.GetInt(key + "1"));
		Assert.Equal(50, PlayerPrefs.GetInt("Coins"));
		Assert.Equal(10, PlayerPrefs.GetInt("Diamonds"));
		Assert.True(Play.Shown("Menu - Level Boost"));

		Play.Run("click Button - " + slot + " Next");
		Assert.False(Play.Shown("Menu - Level Boost"));
		Play.Run("click Button - " + slot + " Purchase");
		Assert.Equal(1, PlayerPrefs.GetInt(key + "2"));
		Assert.Equal(0, PlayerPrefs.GetInt("Diamonds"));
	}

	[Fact]
	public void Dressing_ItemAboveTheLevelFillsTheUnlockMenuAndUnlockPaysDiamonds()
	{
		// Previous from the first glasses wraps to item 5, which is above the level and shows the
		// level-required button and surprise sprite.
		Play.Returning(("Diamonds", 30));
		Play.Run("click Button - Dressing", "wait 0.2", "click Tab - Glasses", "click Button - Glasses Previous");
		Assert.True(Play.Shown("Button - Level Required"));
		Assert.True(Play.Shown("Sprite - Surprise"));

		// Purchase on the locked item saves nothing. The unlock menu shows level 8 and a price of
		// 25, and with 30 diamonds the No Diamond sprite stays hidden.
		Play.Run("click Button - Glasses Purchase", "click Button - Level Required Open");
		Assert.Equal(0, PlayerPrefs.GetInt("Character_Custom_Glass5"));
		Assert.Equal("8", Play.Text("Label - Unlock Level"));
		Assert.Equal("25", Play.Text("Label - Unlock Price"));
		Assert.False(Play.Shown("Sprite - Unlock No Diamond"));

		// Unlocking costs 25, so 30 becomes 5. The glasses are worn as item 5, Level_Boost becomes
		// 5, and the surprise sprite goes away.
		Play.Run("click Button - Glasses Unlock");
		Assert.Equal(5, PlayerPrefs.GetInt("Diamonds"));
		Assert.Equal(5, PlayerPrefs.GetInt("Character_Custom_GlassInit"));
		Assert.Equal(5, PlayerPrefs.GetFloat("Level_Boost"));
		Assert.False(Play.Shown("Sprite - Surprise"));
	}

	[Fact]
	public void Dressing_NewItemLabelShowsOnceAndClearsTheSlotBadge()
	{
		// A fresh returning player starts with the hat badge on.
		Play.Returning();
		Assert.True(Play.Shown("Badge - hatNotifs"));

		Play.Run("click Button - Dressing", "wait 0.2", "click Tab - Hat", "click Button - Hat Next");
		Assert.True(Play.Get<UILabel>("Label - New Item").enabled);
		Assert.False(Play.Shown("Badge - hatNotifs"));

		// Browsing away and back must not re-enable the label, so the new mark shows only on the
		// first view.
		Play.Run("click Button - Hat Previous", "click Button - Hat Next");
		Assert.False(Play.Get<UILabel>("Label - New Item").enabled);
	}

	[Fact]
	public void RoomDecoration_BuyingAFridgeFurnishesTheKitchen()
	{
		// The fridge costs 100, so 150 coins leave 50. It also sets homeDesigner to 1 and adds 1
		// to Level_Boost.
		Play.Returning(("Coins", 150));
		Play.Run("click Button - Kitchen", "wait 0.2", "click Button - Kitchen Deco", "click Tab - Fridge", "click Button - Fridge Next", "click Button - Fridge Purchase");

		Assert.Equal(50, PlayerPrefs.GetInt("Coins"));
		Assert.Equal(1, PlayerPrefs.GetInt("Kitchen_Custom_Fridge1"));
		Assert.Equal(1, PlayerPrefs.GetInt("homeDesigner"));
		Assert.Equal(1, PlayerPrefs.GetFloat("Level_Boost"));

		// After relaunch, one kitchen visit spawns the bought fridge exactly once.
		Play.Launch();
		Play.Run("click Button - Kitchen", "wait 0.2");
		Assert.Equal(1, Count("Fridge_1(Clone)"));
	}

	[Theory]
	[InlineData("Mirror")]
	[InlineData("Towel")]
	public void Deco_UnlockingABathroomItemMarksItSeen(string slot)
	{
		Play.Returning(("Diamonds", 20));
		Play.Run("click Button - Bathroom", "wait 0.2", "click Button - Bathroom Deco", "click Tab - " + slot);
		// Three Next presses reach item 3, which is locked. Purchase therefore goes through the
		// level-required menu, and the unlock saves the item as both owned and seen.
		Play.Run(Enumerable.Repeat("click Button - " + slot + " Next", 3).Concat(new[] { "click Button - " + slot + " Purchase", "click Button - Level Required Open", "click Button - " + slot + " Unlock" }).ToArray());

		Assert.Equal(1, PlayerPrefs.GetInt("Bathroom_Custom_" + slot + "3"));
		Assert.Equal(1, PlayerPrefs.GetInt("Bathroom_Notifs_" + slot + "3"));
	}

	[Fact]
	public void Deco_BrowsingSkipsTheEmptySlotWhichOnlyButtonOffPicks()
	{
		// Lamp 2 is saved as owned and worn, so the tab opens with the On button shown.
		Play.Returning(("Room_Custom_Lamp2", 1), ("Room_Custom_LampInit", 2));
		Play.Run("click Button - Bedroom", "wait 0.2", "click Button - Room Deco", "click Tab - Room Lamp");
		Assert.True(Play.Shown("Button - On"));

		// ButtonOff is what sets the slot to 0 and spawns the empty Lamp_0.
		Play.Run("click Button - Room Lamp ButtonOff");
		Assert.Equal(0, PlayerPrefs.GetInt("Room_Custom_LampInit"));
		Assert.Equal(1, Count("Lamp_0(Clone)"));

		// From 0, Previous wraps to lamp 5 and Next from 5 goes to 1, so browsing passes over 0.
		Play.Run("click Button - Room Lamp Previous");
		Assert.Equal(1, Count("Lamp_5(Clone)"));
		Play.Run("click Button - Room Lamp Next");
		Assert.Equal(1, Count("Lamp_1(Clone)"));
	}

	[Fact]
	public void Custom_EachRoomIsFurnishedOnceAndAgainAfterAMiniGame()
	{
		Play.Returning();
		// Furniture is spawned on the first kitchen visit, not at launch. Later visits, even after
		// a mini game and back, must still leave exactly one fridge.
		Assert.Equal(0, Count("Fridge_0(Clone)"));
		Play.Run("click Button - Kitchen", "wait 0.2", "click Button - Living", "wait 0.2", "click Button - Kitchen", "wait 0.2");
		Assert.Equal(1, Count("Fridge_0(Clone)"));

		Play.Run("click Button - Game Math", "wait 1", "click Button - Quit", "wait 1", "click Button - Kitchen", "wait 0.2");
		Assert.Equal(1, Count("Fridge_0(Clone)"));
	}
}
