/*
 * Drives the character's Animator by setting float parameters and triggers when other scripts call
 * in, and pairs most reactions with a VoiceManager sound. Five static flags (sleeping, exciting,
 * caresse, bath, dressing) are shared state that other scripts can read; they also decide which
 * reactions may start, and Quit clears them all. Awake publishes the scene instance through the
 * static animationManager, restores the saved grow stage and starts two repeating timers. One
 * timer picks the idle variant from the bar levels; the other may play a teeth, sleepy or hungry
 * reaction. A separate legacy Animation component moves the character between room placements.
 */
using UnityEngine;

public class AnimationManager : MonoBehaviour {

	public Animator clip; // Global Animation
	public Animation placement; // Placement

	public Animation intro;
	/// <summary>
	/// Mesh whose blend shape 86 is driven by Fat from the food level.
	/// </summary>
	public SkinnedMeshRenderer fat;

	public static bool isSleeping;
	public static bool isExciting;
	public static bool isCaresse;
	public static bool isBath;
	public static bool isDressing;

	/// <summary>
	/// Inspector reference copied into the static animationManager in Awake, so callers reading the
	/// static before this Awake has run get null.
	/// </summary>
	public AnimationManager animationManagerGO;
	public static AnimationManager animationManager;

	/// <summary>
	/// Colliders that are switched off and on together, to block touch input while teeth brushing
	/// or a grow transition plays.
	/// </summary>
	public Collider[] enableAnimation;
	public Collider foodContainer;
	/// <summary>
	/// Shared static holding the last random variant picked by any of the reaction methods.
	/// </summary>
	public static int random;
	private string idleName;

	void Awake()
	{
		animationManager = animationManagerGO;
		// PlayerPrefs.GetInt returns 0 for a key never saved, so a fresh install starts with GROW
		// at 0 until one of the Tall methods stores a stage.
		clip.SetFloat("GROW", PlayerPrefs.GetInt("Character_Grow"));
		Init();
	}

	void Start () 
	{
		if (TutoManager.isTutoEnable)
		{
			// Schedules the switch to the looping clip for when the Intro clip's length has
			// elapsed; outside the tutorial nothing is scheduled.
			Invoke("Intro", intro["Intro"].length);
		}
	}



	public static void Quit()
	{
		isSleeping = false;
		isExciting = false;
		isCaresse = false;
		isBath = false;
		isDressing = false;
	}

	void Intro()
	{
		intro.Play("Intro_Loop");
	}

	void Init()
	{
		// The methods are named as strings, so renaming InitIdleAll or RandomAnimation stops these
		// timers without a compile error. Idle is refreshed every 5 seconds from the start; random
		// reactions run every 10 seconds after a 3 second delay.
		InvokeRepeating("InitIdleAll",0F,5);
        InvokeRepeating("RandomAnimation",3,10);
	}

	/// <summary>
	/// Picks the IDLE parameter from the first threshold that matches, checked in order. Example:
	/// energy 0.6 and joy 0.2 skip the energy branch and the 0.1 joy branch, then match joy below
	/// 0.35, giving IDLE 3.
	/// </summary>
	public void InitIdleAll()
	{
		// Low energy (under 0.35) wins over joy.
		if (BarManager.energyNow < 0.35F)
		{
			clip.SetFloat("IDLE",5);
		}
		else if (BarManager.joyNow < 0.1F)
		{
			clip.SetFloat("IDLE",4);
		} 
		else if (BarManager.joyNow < 0.35F)
		{
			clip.SetFloat("IDLE",3);
		} 
		else if (BarManager.joyNow < 0.5F)
		{
			clip.SetFloat("IDLE",2);
		} 
		else 
		{
			clip.SetFloat("IDLE",1);
		} 
	}

	/// <summary>
	/// Toggles sleep with the idle-sleep trigger, whereas SleepEntry toggles with the sleep-entry
	/// trigger and a different voice line. Both do nothing while the tutorial is on and flip the
	/// same isSleeping flag, so calling either twice returns to the starting state.
	/// </summary>
	public void SleepAnimation()
	{
		if (!TutoManager.isTutoEnable)
		{
			if (isSleeping)
			{
				isSleeping = false;
				clip.SetTrigger("AWAKE");
				VoiceManager.voice.WakeUp();
			}
			else 
			{
				isSleeping = true;
				// A trigger stays set until a transition consumes it, so a leftover AWAKE is
				// cleared here so that it cannot pull the character straight back out of sleep.
				clip.ResetTrigger("AWAKE");
				clip.SetTrigger("SLEEP_IDLE");
				VoiceManager.voice.SleepEntry();
			}
		}
	}

	public void SleepEntry()
	{	
		if (!TutoManager.isTutoEnable)
		{
			if (isSleeping)
			{
				isSleeping = false;
				clip.SetTrigger("AWAKE");
				VoiceManager.voice.WakeUp();
			}
			else 
			{
				isSleeping = true;
				clip.SetTrigger("SLEEP_ENTRY");
				VoiceManager.voice.IsSleeping();
			}
		}
	}

	void RandomAnimation()
	{
		// No random reaction starts while a level-up or any of the five flags is active, nor while
		// layer 1 is in one of the listed states. This stops one-off reactions such as eating,
		// showering or waking from being cut off.
		if (!LevelManager.isLevelUp && !isSleeping && !isBath && !isCaresse && !isDressing && !isExciting)
		{
			if (!clip.GetCurrentAnimatorStateInfo(1).IsName("ANIMATION.FOOD_FULL"))
			{
				if (!clip.GetCurrentAnimatorStateInfo(1).IsName("ANIMATION.SHOWER"))
				{
					if (!clip.GetCurrentAnimatorStateInfo(1).IsName("ANIMATION.EAT"))
					{
						if (!clip.GetCurrentAnimatorStateInfo(1).IsName("ANIMATION.FOOD_DISAPOINTED"))
						{
							if (!clip.GetCurrentAnimatorStateInfo(1).IsName("ANIMATION.POTION"))
							{
								if (!clip.GetCurrentAnimatorStateInfo(1).IsName("ANIMATION.BATH_FINISH"))
								{
                                    if (!clip.GetCurrentAnimatorStateInfo(1).IsName("ANIMATION.AWAKE"))
									{
										// Random with Teeth
										if ((Teeth.isWashDirt || Teeth.isBrushDirt) && Random.Range(0 ,10) == 5)
										{
											// Random.Range with ints excludes the maximum, so the
											// test above picks 5 from 0..9, a one-in-ten chance
											// when teeth are dirty. When it fails, low energy is
											// checked before low food, so a tired and hungry
											// character shows the sleepy reaction.
											clip.SetTrigger("TEETH");
											VoiceManager.voice.Teeth();
										}
										else if (BarManager.energyNow < 0.5F)
										{
											// Range(1, 6) yields 1 to 5, selecting one of five
											// sleepy variants; the hungry branch below uses the
											// same range.
											random = Random.Range(1 ,6);
											clip.SetFloat("SLEEP" , random);
											clip.SetTrigger("SLEEP_ANY_STATE");
											VoiceManager.voice.Sleep();
										}
										else if (BarManager.foodNow < 0.5F)
										{
											random = Random.Range(1 ,6);
											clip.SetFloat("HUNGRY" , random);
											clip.SetTrigger("HUNGRY_ANY_STATE");
											VoiceManager.voice.Hungry();
										}
									}
								}
							}
						}
					}
				}
			}
		}
	}

	public void Eat()
	{
		// Range(1, 3) yields 1 or 2.
		random = Random.Range(1, 3);
		clip.SetFloat("EAT" , random);
		clip.SetTrigger("EAT_ANY_STATE");
		VoiceManager.voice.Eat();
	}

	public void Potions()
	{
		clip.SetTrigger("POTION");
		VoiceManager.voice.Potion();
		// Sent after the reaction so the Animator returns to the sleeping or the awake branch,
		// matching isSleeping; Head, Hip and the foot methods do the same.
		SleepCheck();
	}

	void SleepCheck()
	{
		if (isSleeping)
		{
			clip.SetTrigger("SLEEP_CHECK");
		}
		else
		{
			clip.SetTrigger("AWAKE_CHECK");
		}
	}


	public void Full()
	{
		if (!isSleeping)
		{
			// The full reaction is skipped while layer 1 is in either teeth state, and while
			// sleeping.
			if (!clip.GetCurrentAnimatorStateInfo(1).IsName("ANIMATION.TEETH_CLEAN"))
			{
				if (!clip.GetCurrentAnimatorStateInfo(1).IsName("ANIMATION.TEETH_IDLE"))
				{
					clip.SetTrigger("FOOD_FULL");
					VoiceManager.voice.Full();
				}
			}
		}
	}

	public void Exciting()
	{
		clip.SetTrigger("FOOD_EXCITING");
		// isExciting pauses random reactions until ExcitingExitDelay clears it one second after
		// ExcitingEnd.
		isExciting = true;
	}

	public void ExcitingEnd()
	{
		Invoke("ExcitingExitDelay",1);
	}

	void ExcitingExitDelay()
	{
		isExciting = false;
		// The disappointed reaction plays only if, by then, the character is not eating or taking
		// a potion.
		if (!clip.GetCurrentAnimatorStateInfo(1).IsName("ANIMATION.EAT") && !clip.GetCurrentAnimatorStateInfo(1).IsName("ANIMATION.POTION") ) 
		{
			clip.SetTrigger("FOOD_DISAPOINTED");
		}
	}

	public void ShowerSpongeEnter()
	{
		if (!isSleeping)
		{
			isBath = true;
			clip.SetTrigger("BATH_SPONGE");
		}
	}

	public void ShowerSpongeExit()
	{
		isBath = false;
		clip.SetTrigger("BATH_SPONGE_EXIT");
	}

	public void CaresseEnter()
	{
		// The check runs 0.25 seconds later, so a head, body, eat, disappointed, potion or
		// bath-finish state entered in the meantime cancels the caress.
		Invoke("CaresseDelay", 0.25f);
	}

	void CaresseDelay()
	{
		if (!clip.GetCurrentAnimatorStateInfo(1).IsName("ANIMATION.HEAD") &&
		    !clip.GetCurrentAnimatorStateInfo(1).IsName("ANIMATION.BODY") &&
		    !clip.GetCurrentAnimatorStateInfo(1).IsName("ANIMATION.EAT") &&
		    !clip.GetCurrentAnimatorStateInfo(1).IsName("ANIMATION.FOOD_DISAPOINTED") && 
		    !clip.GetCurrentAnimatorStateInfo(1).IsName("ANIMATION.POTION") &&
		    !clip.GetCurrentAnimatorStateInfo(1).IsName("ANIMATION.BATH_FINISH"))
		{
			isCaresse = true;
			clip.SetTrigger("CARESSE");
			VoiceManager.voice.Caresse();
		}
	}

	public void CaresseExit()
	{
		// Only ends a caress that CaresseDelay actually started, so the voice stop and SleepCheck
		// are not sent for a cancelled one.
		if (isCaresse)
		{
			isCaresse = false;
			VoiceManager.voice.CaresseStop();
			SleepCheck();
		}
	}

	public void Shower()
	{
		if (!isSleeping)
		{
			random = Random.Range(1, 3);
			clip.SetFloat("SHOWER", random);
			// Clears an exit trigger left over from an earlier shower, which would otherwise end
			// this one at once. Range(1, 3) above picks variant 1 or 2.
			clip.ResetTrigger("SHOWER_EXIT");
			clip.SetTrigger("SHOWER_ANY_STATE");
			VoiceManager.voice.Caresse();
		}
	}

	public void ShowerExit()
	{
		clip.SetTrigger("SHOWER_EXIT");
		VoiceManager.voice.ShowerEnd();
	}

	public void Purchase()
	{
		if (!isSleeping)
		{
			// isDressing holds off random reactions until DressingExit clears it.
			isDressing = true;
			clip.SetTrigger("DRESSING");
		}
	}

	public void DressingExit()
	{
		isDressing = false;
	}

	public void Head()
	{
		// Range(1, 5) yields 1 to 4.
		random = Random.Range(1,5);
		clip.SetFloat("HEAD", random);
		clip.SetTrigger("HEAD_ANY_STATE");
		SleepCheck();
        VoiceManager.voice.Head();
	}

	public void Hip()
	{
		clip.SetTrigger("BODY");
		SleepCheck();
        VoiceManager.voice.Hip();
	}

	public void FootLeft()
	{
		clip.SetTrigger("FOOT_RIGHT");
		SleepCheck();
        VoiceManager.voice.Foot();
	}

	public void FootRight()
	{
		clip.SetTrigger("FOOT_LEFT");
		SleepCheck();
        VoiceManager.voice.Foot();
	}

	public void TeethBrush()
	{
		if (!isSleeping)
		{
			// With dirty teeth, touch colliders are disabled and isBath is set so random reactions
			// pause until TeethBrushExit undoes both; with clean teeth the full reaction plays
			// instead.
			if (Teeth.isWashDirt || Teeth.isBrushDirt)
			{
				DisableAnimationCollider();
				isBath = true;
				clip.SetTrigger("TEETH_BRUSH");
			}
			else
			{
				Full();
			}
		}
	}

	public void TeethBrushExit()
	{
		if (!isSleeping)
		{
			EnableAnimationCollider();
			isBath = false;
		}
	}
	
	public void TeethClean()
	{
		if (!isSleeping)
		{
			EnableAnimationCollider();
			clip.SetTrigger("TEETH_CLEAN");
		}
	}

	public void TeethFinish()
	{
		if (!isSleeping)
		{
			clip.SetTrigger("TEETH_FINISH");
		}
	}

	public void LookAtUpLeft()
	{
		if (!isSleeping)
		{
			clip.SetFloat("LOOK_AT", 1);
            clip.SetTrigger("LOOK_AT_ANY_STATE");
		}
	}

	public void LookAtUp()
	{
		if (!isSleeping)
		{
			clip.SetFloat("LOOK_AT", 2);
            clip.SetTrigger("LOOK_AT_ANY_STATE");
		}
	}

	public void LookAtUpRight()
	{
		if (!isSleeping)
		{
			clip.SetFloat("LOOK_AT", 3);
            clip.SetTrigger("LOOK_AT_ANY_STATE");
		}
	}

	public void LookAtLeft()
	{
		if (!isSleeping)
		{
			clip.SetFloat("LOOK_AT", 4);
			clip.SetTrigger("LOOK_AT_ANY_STATE");
		}
	}

	public void LookAtRight()
	{
		if (!isSleeping)
		{
			clip.SetFloat("LOOK_AT", 5);
			clip.SetTrigger("LOOK_AT_ANY_STATE");
		}
	}

	public void LookAtDownLeft()
	{
		if (!isSleeping)
		{
			clip.SetFloat("LOOK_AT", 6);
			clip.SetTrigger("LOOK_AT_ANY_STATE");
		}
	}
	
	public void LookAtDown()
	{
		if (!isSleeping)
		{
			clip.SetFloat("LOOK_AT", 7);
			clip.SetTrigger("LOOK_AT_ANY_STATE");
		}
	}

	public void LookAtDownRight()
	{
		if (!isSleeping)
		{
			clip.SetFloat("LOOK_AT", 8);
			clip.SetTrigger("LOOK_AT_ANY_STATE");
		}
	}

	public void LookAtExit()
	{
		clip.SetFloat("LOOK_AT", 0);
		clip.SetTrigger("LOOK_AT_EXIT");
	}

	/// <summary>
	/// Saves the stage so Awake, BathTeeth and Room use it on later runs, and keeps the colliders
	/// off for 4 seconds while the grow animation plays; Tall02 to Tall05 differ only in the stage
	/// number.
	/// </summary>
	public void Tall01()
	{
		DisableAnimationCollider();
		clip.SetFloat("GROW", 1);
		PlayerPrefs.SetInt("Character_Grow", 1);
		clip.SetTrigger("GROW_ANY_STATE");
		VoiceManager.voice.BabyOrGrow();
		Invoke("EnableAnimationCollider",4);
	}

	public void Tall02()
	{
		DisableAnimationCollider();
		clip.SetFloat("GROW", 2);
		PlayerPrefs.SetInt("Character_Grow", 2);
		clip.SetTrigger("GROW_ANY_STATE");
		VoiceManager.voice.BabyOrGrow();
		Invoke("EnableAnimationCollider",4);
	}

	public void Tall03()
	{
		DisableAnimationCollider();
		clip.SetFloat("GROW", 3);
		PlayerPrefs.SetInt("Character_Grow", 3);
		clip.SetTrigger("GROW_ANY_STATE");
		VoiceManager.voice.BabyOrGrow();
		Invoke("EnableAnimationCollider",4);
	}

	public void Tall04()
	{
		DisableAnimationCollider();
		clip.SetFloat("GROW", 4);
		PlayerPrefs.SetInt("Character_Grow", 4);
		clip.SetTrigger("GROW_ANY_STATE");
		VoiceManager.voice.BabyOrGrow();
		Invoke("EnableAnimationCollider",4);
	}

	public void Tall05()
	{
		DisableAnimationCollider();
		clip.SetFloat("GROW", 5);
		PlayerPrefs.SetInt("Character_Grow", 5);
		clip.SetTrigger("GROW_ANY_STATE");
		VoiceManager.voice.BabyOrGrow();
		Invoke("EnableAnimationCollider",4);
	}

	public void DisableAnimationCollider()
	{
		for (int i=0; i< enableAnimation.Length; i++)
		{
			enableAnimation[i].enabled = false;
		}
	}

	public void EnableAnimationCollider()
	{
		for (int i=0; i< enableAnimation.Length; i++)
		{
			enableAnimation[i].enabled = true;
		}
	}

	public void Fat()
	{
		if (BarManager.foodNow > 1)
		{
			// Weight is foodNow × 100 − 60. Example: food 1.2 gives 60, and food just above 1
			// gives about 40, so the weight jumps from 0 to about 40 when food crosses 1.
			fat.SetBlendShapeWeight(86, BarManager.foodNow * 100 - 60);
		}
		else
		{
			fat.SetBlendShapeWeight(86, 0);
		}
	}

	public void Dressing()
	{
		ActiveAnimation.Play(placement, "Dressing", AnimationOrTween.Direction.Forward);
	}
	
	public void Living()
	{
		ActiveAnimation.Play(placement, "Living", AnimationOrTween.Direction.Forward);
	}

	public void Kitchen()
	{
		ActiveAnimation.Play(placement, "Kitchen", AnimationOrTween.Direction.Forward);
	}
	
	public void Bathroom()
	{
		ActiveAnimation.Play(placement, "Bathroom", AnimationOrTween.Direction.Forward);
	}

	public void BathTeeth()
	{
		// Stages 1 to 6 pick the matching clip; any other stored value, such as 0 on a fresh
		// install, plays nothing. Room below follows the same rule.
		switch (PlayerPrefs.GetInt("Character_Grow"))
		{
		case 1: ActiveAnimation.Play(placement, "Teeth1", AnimationOrTween.Direction.Forward);
			break;
		case 2: ActiveAnimation.Play(placement, "Teeth2", AnimationOrTween.Direction.Forward);
			break;
		case 3: ActiveAnimation.Play(placement, "Teeth3", AnimationOrTween.Direction.Forward);
			break;
		case 4: ActiveAnimation.Play(placement, "Teeth4", AnimationOrTween.Direction.Forward);
			break;
		case 5: ActiveAnimation.Play(placement, "Teeth5", AnimationOrTween.Direction.Forward);
			break;
		case 6: ActiveAnimation.Play(placement, "Teeth6", AnimationOrTween.Direction.Forward);
			break;
		}
	}

	public void Room()
	{
		switch (PlayerPrefs.GetInt("Character_Grow"))
		{
		case 1: ActiveAnimation.Play(placement, "Room1", AnimationOrTween.Direction.Forward);
			break;
		case 2: ActiveAnimation.Play(placement, "Room2", AnimationOrTween.Direction.Forward);
			break;
		case 3: ActiveAnimation.Play(placement, "Room3", AnimationOrTween.Direction.Forward);
			break;
		case 4: ActiveAnimation.Play(placement, "Room4", AnimationOrTween.Direction.Forward);
			break;
		case 5: ActiveAnimation.Play(placement, "Room5", AnimationOrTween.Direction.Forward);
			break;
		case 6: ActiveAnimation.Play(placement, "Room6", AnimationOrTween.Direction.Forward);
			break;
		}
	}
}
