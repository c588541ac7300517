/*
 * Checks bathing, tooth brushing, vacuuming and the dirt textures. Scrub and Rinse build the
 * collider commands, and DirtTexture names the texture on the body's third material, which
 * reflects the dirt state.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class CareTests
{
	/// <summary>
	/// Both ends are included, so Scrub(1, 20) gives 20 commands, one per bubble.
	/// </summary>
	internal static string[] Scrub(int from, int to)
	{
		return Enumerable.Range(from, to - from + 1).Select(i => "enter Bubble " + i + " with Collider - Sponge").ToArray();
	}

	internal static string[] Rinse(int bubble)
	{
		return new[] { "press Button - Shower", "stay Bubble " + bubble + " with Collider - Shower", "release Button - Shower" };
	}

	static string DirtTexture()
	{
		return Play.Get<SkinnedMeshRenderer>("Character Body").materials[2].mainTexture.name;
	}

	[Fact]
	public void Bath_ScrubbingMoreThan20SpotsThenRinsingMakesThePetClean()
	{
		// A Dirt_Time just past 72000 makes the body dirty. Scrubbing 20 spots and rinsing is not
		// enough. A shower stay without the button pressed changes nothing, so the pet only comes
		// clean after the 21st spot is rinsed.
		Play.Returning(("Dirt_Time", 72001f), ("Coins", 0));
		Play.Run("click Button - Bathroom", "wait 0.2");
		Play.Run(Scrub(1, 20));
		Play.Run(Rinse(1));
		Play.Run(Scrub(21, 21));
		Play.Run("stay Bubble 21 with Collider - Shower");
		Assert.Equal("BodyDirt", DirtTexture());
		Assert.Equal(0, PlayerPrefs.GetInt("Coins"));

		Play.Run(Rinse(21));
		Assert.Contains("SHOWER_EXIT", Play.Get<Animator>("Character").triggers);
		// A second after SHOWER_EXIT the texture is clean, 5 coins and 20 BarLevel points are
		// paid, and Dirt_Time is reset.
		Play.Run("wait 1");
		Assert.Equal("Null", DirtTexture());
		Assert.Equal(5, PlayerPrefs.GetInt("Coins"));
		Assert.Equal(0, PlayerPrefs.GetFloat("Dirt_Time"));
		Assert.Equal(20, PlayerPrefs.GetInt("BarLevel"));
		Assert.Equal(1, BarManager.lifeNow, 0.001);
	}

	/// <summary>
	/// Saved time plus time away is compared with 72000 for the body and 36000 for the teeth. Body
	/// 71500 + 1000 = 72500 is dirty, while 70500 + 1000 = 71500 is not. Teeth 35500 + 1000 = 36500
	/// are dirty.
	/// </summary>
	[Theory]
	[InlineData(71500f, 35500f, 0, "Null")]
	[InlineData(70500f, 35500f, 1000, "TeethDirt")]
	[InlineData(71500f, 0f, 1000, "BodyDirt")]
	[InlineData(71500f, 35500f, 1000, "Dirt")]
	public void Dirt_BodyIsDirtyAfter72000AndTeethAfter36000SecondsAway(float body, float teeth, int away, string texture)
	{
		Play.Returning(("Dirt_Time", body), ("TeethBrushDirt_Time", teeth), ("TeethWashDirt_Time", teeth), Play.LeftAgo(away));
		Assert.Equal(texture, DirtTexture());
	}

	[Fact]
	public void Teeth_BrushingMoreThan40ContactsCleansThemAndLeavingGivesPoints()
	{
		Play.Returning(("TeethBrushDirt_Time", 36001f), ("Coins", 0));
		Play.Run("click Button - Bathroom", "wait 0.2", "click Button - Teeth");
		Assert.Contains("TEETH_BRUSH", Play.Get<Animator>("Character").triggers);
		Play.Run("drag Tool - Brosse");
		// Five rounds of 8 contacts make 40, and the teeth are still dirty; the 41st contact
		// cleans them.
		for (int round = 0; round < 5; round++)
			Play.Run(Enumerable.Range(1, 8).Select(i => "enter Bubble Teeth " + i + " with Collider - Brosse").Append("wait 5.1").ToArray());
		Assert.Equal("TeethDirt", DirtTexture());

		Play.Run("enter Bubble Teeth 1 with Collider - Brosse", "click Button - Teeth Close");
		Assert.Equal("Null", DirtTexture());
		Assert.Equal(5, PlayerPrefs.GetInt("Coins"));
		Assert.Equal(0, PlayerPrefs.GetFloat("TeethBrushDirt_Time"));
		Assert.Equal(30, PlayerPrefs.GetInt("BarLevel"));
		Assert.Contains("TEETH_CLEAN", Play.Get<Animator>("Character").triggers);
	}

	[Fact]
	public void Teeth_VacuumingEveryDirtSpotWashesThemAndTheToolGoesBack()
	{
		Play.Returning(("TeethWashDirt_Time", 36001f), ("Coins", 0));
		Play.Run("click Button - Bathroom", "wait 0.2", "click Button - Teeth", "drag Tool - Aspirateur");
		Assert.True(Play.Shown("Item - Aspirateur"));
		// Only spots that are shown are visited, so the test copes with whichever of the six
		// appear.
		for (int i = 1; i <= 6; i++)
			if (Play.Shown("Sprite - Dirt#" + i)) Play.Run("enter Item - Aspirateur with Sprite - Dirt#" + i, "wait 1.1");

		// Letting go hides the vacuum and shows it back on its glass.
		Play.Run("release Tool - Aspirateur");
		Assert.False(Play.Shown("Item - Aspirateur"));
		Assert.True(Play.Get<UISprite>("Sprite - Verre Aspirateur").enabled);

		Play.Run("click Button - Teeth Close");
		Assert.Equal(0, PlayerPrefs.GetFloat("TeethWashDirt_Time"));
		Assert.Equal(5, PlayerPrefs.GetInt("Coins"));
		Assert.Equal(30, PlayerPrefs.GetInt("BarLevel"));
	}
}
