/*
 * Checks room fades, graphics loaded for menus and freed on close, the stickers atlas chosen by
 * screen height, and sound effects read from the logged [Sound] lines.
 */
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

public class GraphicsSoundTests
{
	[Fact]
	public void Graphics_RoomChangeFadesAndGuardsDoubleTapsAndMenusFreeTheirGraphics()
	{
		Play.Returning();
		Play.Run("click Button - Kitchen");
		Assert.True(Play.Shown("Collider - Avoid Double Click"));
		UISprite fade = Play.Get<UISprite>("Sprite - Fade");
		Assert.Equal(0, fade.color.r);
		// Right after the click, a black fade is partly opaque behind a guard collider; both are
		// gone by 0.25 seconds.
		Assert.InRange(fade.alpha, 0.5f, 0.99f);

		Play.Run("wait 0.25");
		Assert.False(Play.Shown("Collider - Avoid Double Click"));
		Assert.Equal(0, fade.alpha);

		Play.Run("click Button - Challenge");
		Assert.Equal(1, Play.Find("Graphics - Challenge").transform.childCount);
		Play.Run("click Button - Challenge Close");
		Assert.Equal(0, Play.Find("Graphics - Challenge").transform.childCount);
	}

	[Theory]
	[InlineData(720, "Stickers_HD")]
	[InlineData(719, "Stickers_SD")]
	public void Graphics_StickersAlbum_TakesHdOrSdByScreenHeightAndLetsGoOnClose(int height, string atlas)
	{
		// Screen.height is shared static state, so finally restores 720 for later tests. 720 is
		// the lowest height that takes HD.
		Screen.height = height;
		try
		{
			Play.Returning();
			Play.Run("click Button - Album");
			// The Resources stub caches by path and type, so this is the same atlas object the
			// game set up.
			UIAtlas stickers = (UIAtlas)Resources.Load("Atlas/Stickers/Stickers", typeof(UIAtlas));
			Assert.Equal(atlas, stickers.replacement.name);
			Assert.Equal(atlas, stickers.spriteMaterial.name);
			Play.Run("click Button - Album Close");
			Assert.Null(stickers.spriteMaterial);
		}
		finally
		{
			Screen.height = 720;
		}
	}

	[Fact]
	public void Sound_ShowerAndVacuumLoopWhileHeldAndMuteSilencesEffectsUntilUnmuted()
	{
		Play.Returning();
		Play.Run("click Button - Bathroom", "wait 0.2");
		Assert.Contains("[Sound] play shower", Play.Output("press Button - Shower"));
		Assert.Contains("[Sound] stop shower", Play.Output("release Button - Shower"));
		// Dragging the vacuum twice starts its sound only once.
		string vacuum = Play.Output("click Button - Teeth", "drag Tool - Aspirateur", "drag Tool - Aspirateur");
		Assert.Single(Regex.Matches(vacuum, "play vacuum"));
		Assert.Contains("[Sound] stop vacuum", Play.Output("release Tool - Aspirateur"));

		// While muted the wheel makes no sound; a second Mute click unmutes it.
		Assert.DoesNotContain("[Sound]", Play.Output("click Button - Options", "click Button - Mute", "click Button - Wheel", "enter Wheel Pointer with Coins x50"));
		Assert.Equal(1, PlayerPrefs.GetInt("Mute"));
		Assert.Contains("[Sound] play wheel", Play.Output("click Button - Mute", "enter Wheel Pointer with Coins x50"));
	}
}
