/*
 * Drives the options, rating and photo menus with typed Play commands, then checks saved
 * PlayerPrefs, visible objects and captured console output. Each test starts from Play.Returning,
 * which wipes PlayerPrefs, marks a returning player past the tutorial, seeds the random generator
 * with 1 and launches the game. This means no test depends on prefs left by another. Test
 * parallelization is off for the assembly, so static state such as the notification list and
 * Application.systemLanguage is shared by the tests one after another.
 */
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

public class OptionsRatePhotoTests
{
	[Fact]
	public void Options_NotificationsTurnedOnAreScheduledOnPauseAndCancelledOnReturn()
	{
		// A saved Mute of 1 must appear as the sound-off toggle set and sound-on cleared.
		// Notifications read as off because no Notifications key is saved.
		Play.Returning(("Mute", 1));
		Play.Run("click Button - Options");
		Assert.False(Play.Get<UIToggle>("Toggle - Notification").value);
		Assert.True(Play.Get<UIToggle>("Toggle - Sound Off").value);
		Assert.False(Play.Get<UIToggle>("Toggle - Sound On").value);

		// Turning notifications on does not schedule them by itself. The pause that follows
		// schedules four, with ids 1 to 4 in that order.
		Play.Run("click Button - Notification", "pause");
		Assert.True(Play.Get<UIToggle>("Toggle - Notification").value);
		var scheduled = AndroidNotificationManager.Instance.scheduled;
		Assert.Equal(new[] { 1, 2, 3, 4 }, scheduled.Select(n => n.Id));

		// Resuming must empty the scheduled list, so reminders cannot fire while the game is open.
		Play.Run("resume");
		Assert.Empty(AndroidNotificationManager.Instance.scheduled);
	}

	[Fact]
	public void Options_SavedNotificationsOn_AreScheduledOnPauseUntilTurnedOff()
	{
		// Notifications are saved on before launch here, so a pause alone schedules all four
		// without opening the options menu.
		Play.Returning(("Notifications", 1));
		Play.Run("pause");
		Assert.Equal(4, AndroidNotificationManager.Instance.scheduled.Count);

		// After resume clears them, one press turns notifications off. The pref drops to 0, and
		// the next pause schedules nothing.
		Play.Run("resume", "click Button - Options", "click Button - Notification", "pause");
		Assert.Equal(0, PlayerPrefs.GetInt("Notifications"));
		Assert.Empty(AndroidNotificationManager.Instance.scheduled);
	}

	[Fact]
	public void Options_PolicyAndFacebook_OpenTheirPagesOncePerPress()
	{
		Play.Returning();
		// Output captures console text for the whole sequence, so two Facebook presses must
		// produce exactly two OpenURL lines for that page and one for the policy page.
		string output = Play.Output("click Button - Options", "click Button - Policy", "click Button - Facebook", "click Button - Facebook");
		Assert.Contains("OpenURL http://www.studio-portfolio.example/accuse.html", output);
		Assert.Equal(2, Regex.Matches(output, "OpenURL http://www.facebook.com/MyPandaPet").Count);
	}

	[Theory]
	[InlineData(3, true)]
	[InlineData(5, true)]
	[InlineData(7, false)]
	public void Rate_PromptShowsOnLevelsThatAreMultiplesOfThreeOrFive(int level, bool shown)
	{
		// Levels 3 and 5 show the prompt and 7 does not, since 7 is a multiple of neither three
		// nor five.
		Play.Returning(("Level", level));
		Play.Run("click Button - Options", "click Button - Rate");
		Assert.Equal(shown, Play.Shown("Menu - Rate"));
	}

	[Theory]
	[InlineData("Rate Good", "[Rate] UniRateUserWantToRate")]
	[InlineData("Rate No", "[Rate] UniRateUserDeclinedPrompt")]
	[InlineData("Rate Later", "[Rate] UniRateUserWantRemind")]
	public void Rate_EachAnswer_IsPassedToTheRatingService(string button, string message)
	{
		Play.Returning(("Level", 3));
		Play.Run("click Button - Options", "click Button - Rate");
		// Only the answer click's output is captured, so the earlier clicks that open the prompt
		// cannot supply the expected message.
		Assert.Contains(message, Play.Output("click Button - " + button));
	}

	[Theory]
	[InlineData(SystemLanguage.French, "Voulez vous nous dire pourquoi ?")]
	[InlineData(SystemLanguage.Unknown, "Want to tell us why ?")]
	public void Rate_BadAnswer_MailsFeedbackInTheSystemLanguage(SystemLanguage language, string subject)
	{
		// systemLanguage is static and outlives this test, so the finally block restores English
		// even when the assertion throws.
		Application.systemLanguage = language;
		try
		{
			Play.Returning(("Level", 3));
			Play.Run("click Button - Options", "click Button - Rate");
			Assert.Contains("[Share] SendMail " + subject, Play.Output("click Button - Rate Bad"));
		}
		finally
		{
			Application.systemLanguage = SystemLanguage.English;
		}
	}

	[Fact]
	public void Photo_CaptureIsSharedAndTheShareRewardPaysFiveDiamondsOnce()
	{
		// Diamonds start at 1, so the share reward's five shows as 6.
		Play.Returning(("UserName", "Mia"), ("Diamonds", 1));
		Play.Run("click Button - Photo", "click Button - Screenshot");
		Assert.Equal("Mia", Play.Text("Label - User Name"));
		Assert.True(Play.Shown("Menu - Photo Taken"));
		Assert.True(Play.Shown("Menu - Photo Buttons"));
		Assert.False(Play.Shown("Sprite - Photo Border"));
		// The photo texture must keep the 1280 by 720 aspect ratio, compared to three decimal
		// places.
		Assert.Equal(1280f / 720f, Play.Get<UITexture>("Texture - Photo").aspectRatio, 3);
		Assert.Contains("[Share] ShareMedia My Panda  1280x720", Play.Output("click Button - Share"));

		Play.Run("click Button - Share Reward");
		Assert.Equal(6, PlayerPrefs.GetInt("Diamonds"));
		Assert.False(Play.Shown("Button - Share Reward"));
		// Game.Launch keeps the saved prefs, so a hidden reward button after relaunch proves the
		// one-time reward was saved, not only hidden for the session.
		Game.Launch();
		Play.Run("click Button - Photo");
		Assert.False(Play.Shown("Button - Share Reward"));
	}
}
