/*
 * Covers sleep started and ended by the bedroom lamp. This includes the saved sleeping flag,
 * energy recovering while asleep and draining when awake, waking with a level gain, and the energy
 * potion offer. Wait commands advance game time, so energy changes are read from
 * BarManager.energyNow between steps.
 */
using UnityEngine;
using Xunit;

public class SleepTests
{
	[Fact]
	public void Sleep_LampPutsThePetToSleepAndWakingGrantsALevel()
	{
		Play.Returning(("Character_BarEnergy", 0.6f), ("Fraise", 1));
		// After 36 seconds asleep, energy rises from 0.6 to about 0.61, within 0.001.
		Play.Run("click Button - Bedroom", "wait 0.2", "click Button - Lamp", "wait 36");

		Assert.Equal(1, PlayerPrefs.GetInt("Character_IsSleeping"));
		Assert.True(Play.Shown("Sprite - Lamp Light"));
		Assert.Contains("SLEEP_IDLE", Play.Get<Animator>("Character").triggers);
		Assert.Equal(0.61, BarManager.energyNow, 0.001);

		// Leaving the bedroom while asleep hides the pet and shows Zzz instead. Dropping a
		// strawberry then eats nothing, and the stock stays 1.
		Play.Run("click Button - Kitchen", "wait 0.2", "drag Fraise", "enter Collider - Food Container with Fraise");
		Assert.False(Play.Shown("Character"));
		Assert.True(Play.Shown("Sprite - Zzz"));
		Assert.Equal(1, PlayerPrefs.GetInt("Fraise"));

		// The extra 1.1 second wait in another room lets the pet wake, which clears the flag,
		// saves level 2 and shows the level-up menu.
		Play.Run("click Button - Dressing", "wait 0.2", "wait 1.1");
		Assert.True(Play.Shown("Character"));
		Assert.Equal(0, PlayerPrefs.GetInt("Character_IsSleeping"));
		Assert.Equal(2, PlayerPrefs.GetInt("Level"));
		Assert.True(Play.Shown("Menu - Level Up"));

		Play.Run("click Button - Dressing Close", "click Button - Bedroom", "wait 0.2");
		// Once awake, the next lamp press starts sleep again, which the entry sound in the
		// captured output confirms.
		Assert.Contains("[Sound] play sleepEntry", Play.Output("click Button - Lamp"));
	}

	[Fact]
	public void Sleep_PetAsleepAtLaunchSleepsOnInTheBedroomAndWakesWithTheLamp()
	{
		// Saved as sleeping, the pet is hidden at launch with Zzz showing.
		Play.Returning(("Character_IsSleeping", 1));
		Assert.False(Play.Shown("Character"));
		Assert.True(Play.Shown("Sprite - Zzz"));

		// The bedroom shows a sleeping pet instead, with the lamp light on.
		Play.Run("click Button - Bedroom", "wait 0.2");
		Assert.True(Play.Shown("Character"));
		Assert.False(Play.Shown("Sprite - Zzz"));
		Assert.True(Play.Shown("Sprite - Lamp Light"));
		Assert.Contains("SLEEP_ENTRY", Play.Get<Animator>("Character").triggers);

		// The lamp wakes the pet, and waking saves level 2.
		Play.Run("click Button - Lamp");
		Assert.False(Play.Shown("Sprite - Lamp Light"));
		Assert.Contains("AWAKE", Play.Get<Animator>("Character").triggers);
		Assert.Equal(2, PlayerPrefs.GetInt("Level"));
	}

	[Fact]
	public void Sleep_EnergyRechargesWhileThePetSleepsAndDrainsOnceAwake()
	{
		Play.Returning(("Character_BarEnergy", 0.5f), ("Character_IsSleeping", 1));
		Play.Run("wait 36");
		// The messages carry the measured values, so a failure shows how far energy moved.
		Assert.True(BarManager.energyNow > 0.5f, "asleep at launch: " + BarManager.energyNow);

		Play.Run("click Button - Bedroom", "wait 0.2", "click Button - Lamp");
		float awake = BarManager.energyNow;
		Play.Run("wait 36");
		Assert.True(BarManager.energyNow < awake, "woken: " + awake + " -> " + BarManager.energyNow);
	}

	[Fact]
	public void EnergyPotion_OfferedAtHalfEnergyFillsEnergyWhenEaten()
	{
		// Energy 0.45 is under half, so entering the bedroom offers the potion.
		Play.Returning(("Character_BarEnergy", 0.45f));
		Play.Run("click Button - Bedroom", "wait 0.2");
		Assert.True(Play.Shown("Menu - Potion"));

		// The pause saves the bars, so GetFloat reads the full energy of 1 after the potion.
		Play.Run("click Button - Eat Potion", "wait 0.1", "pause");
		Assert.False(Play.Shown("Menu - Potion"));
		Assert.Equal(1, PlayerPrefs.GetFloat("Character_BarEnergy"), 0.001);
		Assert.Contains("POTION", Play.Get<Animator>("Character").triggers);
	}

	[Fact]
	public void Lamp_PotionOfferHidesOnceSleepHasBroughtEnergyAboveHalf()
	{
		Play.Returning(("Character_BarEnergy", 0.49f));
		// At 0.49, even a 60-second sleep leaves the offer up while the pet is asleep.
		Play.Run("click Button - Bedroom", "wait 0.2", "click Button - Lamp", "wait 60");
		Assert.True(Play.Shown("Menu - Potion"));

		// The offer is hidden 0.1 seconds after the lamp wakes the pet.
		Play.Run("click Button - Lamp", "wait 0.1");
		Assert.False(Play.Shown("Menu - Potion"));
	}
}
