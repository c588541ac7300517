/*
 * Checks how the pet reacts to touches, to its saved need bars and to its growth stage. Each
 * reaction is read from the Animator's triggers, its IDLE and GROW floats, a voice AudioSource and
 * collider states. Bars are seeded as floats through Play.Returning, and behaviour that depends on
 * time is reached with wait commands.
 */
using UnityEngine;
using Xunit;

public class PetTests
{
	[Fact]
	public void PetReactions_StrokingPlaysTheCaresseAndItsVoiceUntilReleased()
	{
		Play.Returning(("Character_BarEnergy", 0.8f), ("Character_BarFood", 0.8f), ("Character_BarJoy", 0.8f));
		// The 0.3 second wait lets the stroke last long enough for the caresse trigger and its
		// voice to start. Releasing must stop the voice and fire AWAKE_CHECK.
		Play.Run("press Collider - Caresse", "wait 0.3");
		Assert.Contains("CARESSE", Play.Get<Animator>("Character").triggers);
		Assert.True(Play.Get<AudioSource>("VoiceManager - caresse").isPlaying);

		Play.Run("release Collider - Caresse");
		Assert.False(Play.Get<AudioSource>("VoiceManager - caresse").isPlaying);
		Assert.Contains("AWAKE_CHECK", Play.Get<Animator>("Character").triggers);
	}

	[Theory]
	[InlineData("press Collider - Head", "HEAD_ANY_STATE")]
	[InlineData("press Collider - Hip", "BODY")]
	[InlineData("press Collider - FootLeft", "FOOT_RIGHT")]
	[InlineData("press Collider - FootRight", "FOOT_LEFT")]
	[InlineData("press Zone - Look Up", "LOOK_AT_ANY_STATE")]
	[InlineData("release Zone - Look Up", "LOOK_AT_EXIT")]
	public void Pet_EachTouchPlaysItsReaction(string touch, string trigger)
	{
		Play.Returning(("Character_BarEnergy", 0.8f), ("Character_BarFood", 0.8f));
		Play.Run(touch);
		Assert.Contains(trigger, Play.Get<Animator>("Character").triggers);
	}

	[Theory]
	[InlineData(0.3f, 0.05f, 5)]
	[InlineData(0.8f, 0.05f, 4)]
	[InlineData(0.8f, 0.2f, 3)]
	[InlineData(0.8f, 0.4f, 2)]
	[InlineData(0.8f, 0.8f, 1)]
	public void Pet_IdleFollowsLowEnergyFirstThenJoy(float energy, float joy, int idle)
	{
		Play.Returning(("Character_BarEnergy", energy), ("Character_BarJoy", joy));
		// IDLE is read straight after launch with no command run, so the launch itself sets it
		// from the saved bars.
		Assert.Equal(idle, Play.Get<Animator>("Character").GetFloat("IDLE"));
	}

	[Theory]
	[InlineData(0.4f, 0.4f, "SLEEP_ANY_STATE")]
	[InlineData(0.8f, 0.4f, "HUNGRY_ANY_STATE")]
	public void Pet_RandomAnimationShowsTirednessBeforeHunger(float energy, float food, string trigger)
	{
		Play.Returning(("Character_BarEnergy", energy), ("Character_BarFood", food), ("Character_BarJoy", 0.8f));
		// The 3.1 second wait gives the random animation time to fire at least once.
		Play.Run("wait 3.1");
		Assert.Contains(trigger, Play.Get<Animator>("Character").triggers);
	}

	[Theory]
	[InlineData(1)]
	[InlineData(2)]
	[InlineData(3)]
	[InlineData(4)]
	[InlineData(5)]
	public void Pet_GrowthStageIsSavedPlacesThePetAndComesBackAtLaunch(int stage)
	{
		Play.Returning();
		// Clicking the growth event saves the stage, and the bedroom visit then plays the matching
		// RoomN placement animation.
		Play.Run("click Event - Tall0" + stage, "click Button - Bedroom", "wait 0.2");
		Assert.Equal(stage, PlayerPrefs.GetInt("Character_Grow"));
		Assert.Equal("Room" + stage, Play.Get<Animation>("Character").playing);
		// During placement the hip collider is off, which the press reports in the output instead
		// of reacting.
		Assert.Contains("Collider - Hip has its collider off", Play.Output("press Collider - Hip"));

		// Four more seconds later the colliders are back, and the head collider is checked as the
		// sample.
		Play.Run("wait 4");
		Assert.True(Play.Get<Collider>("Collider - Head").enabled);

		// Play.Launch keeps prefs, so the saved stage must come back as the Animator's GROW float.
		Play.Launch();
		Assert.Equal(stage, Play.Get<Animator>("Character").GetFloat("GROW"));
	}
}
