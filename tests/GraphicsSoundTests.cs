using UnityEngine;
using Xunit;

public class GraphicsSoundTests
{
	[Fact]
	public void Job19_Graphics_RoomChangeFadesAndGuardsDoubleTapsAndMenusFreeTheirGraphics()
	{
		Play.Returning();
		Play.Run("click Button - Kitchen");
		Assert.True(Play.Shown("Collider - Avoid Double Click"));
		UISprite fade = Play.Get<UISprite>("Sprite - Fade");
		Assert.Equal(0, fade.color.r);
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
		Screen.height = height;
		try
		{
			Play.Returning();
			Play.Run("click Button - Album");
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
	public void Job21_Sound_ShowerAndVacuumLoopWhileHeldAndMuteSilencesEffectsUntilUnmuted()
	{
		Play.Returning();
		Play.Run("click Button - Bathroom", "press Button - Shower");
		Assert.True(Play.Get<AudioSource>("Sound - Shower").isPlaying);
		Play.Run("release Button - Shower");
		Assert.False(Play.Get<AudioSource>("Sound - Shower").isPlaying);
		Play.Run("click Button - Teeth", "drag Tool - Aspirateur");
		Assert.True(Play.Get<AudioSource>("Sound - Vacuum").isPlaying);
		Play.Run("release Tool - Aspirateur");
		Assert.False(Play.Get<AudioSource>("Sound - Vacuum").isPlaying);

		Play.Run("click Button - Options", "click Button - Mute", "click Button - Wheel", "enter Wheel Pointer with Coins x50");
		Assert.Equal(1, PlayerPrefs.GetInt("Mute"));
		Assert.True(AudioListener.pause);
		Assert.NotEqual("wheel", Play.LastSound());

		Play.Run("click Button - Mute", "enter Wheel Pointer with Coins x50");
		Assert.False(AudioListener.pause);
		Assert.Equal("wheel", Play.LastSound());
	}
}
