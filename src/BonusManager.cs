/*
 * Runs the daily login bonus and two timed offers when the game starts or resumes, keeping their
 * state in PlayerPrefs. Start advances the stored day counter on a new day, picks which offer to
 * schedule from the hour, the weekday and the counter, and schedules the bonus popup; the popups
 * then fire a few seconds later through Invoke. Special_Offer and One_Shot_Offer use 0 for not yet
 * offered, 1 for offered and 2 for finished or declined. Offer_Was_Shown allows one offer popup
 * until the next new day.
 */
using UnityEngine;
using System;
using SA.Common.Pattern;


public class BonusManager : MonoBehaviour {
	
	public GameObject bonusMenu;
	public Animation bonusAnimation;
	public Animation rewardAnimation;
	public Animation specialOfferAnimation;
	public Animation oneShotOfferAnimation;
	
	public GameObject coins;
	public GameObject diamonds;
	public UILabel bonus;
	
	public UILabel offerTimer;
	public UILabel offerTimerAlwaysVisible;
	
	public GameObject specialOfferVignette;

	public GameObject coinsTommorow;
	public GameObject diamondsTommorow;

	public GameObject bonusTommorowMenu;
	public UILabel bonusTommorowLabel;
	
	/// <summary>
	/// Indexed by bonus day; a 0 in coinsBonus means that day pays from diamondsBonus instead, so
	/// both arrays need at least the same length.
	/// </summary>
	public int[] coinsBonus;
	public int[] diamondsBonus;
	private int timer;
	

	
	/// <summary>
	/// Read in Start; on a new day it keeps the value from before the stored increment, so the
	/// bonus pays coinsBonus at that old value.
	/// </summary>
	public static int bonusDay;
	
	
	public void Start () {

		// Removing the handler before adding it keeps a single subscription when Start runs again.
		Singleton<AndroidNotificationManager>.Instance.OnNotificationIdLoaded -= OnNotificationIdLoaded;
		Singleton<AndroidNotificationManager>.Instance.OnNotificationIdLoaded += OnNotificationIdLoaded;
		Singleton<AndroidNotificationManager>.Instance.LocadAppLaunchNotificationId ();
	
		
		if (!TutoManager.isTutoEnable) {
			bonusDay = PlayerPrefs.GetInt("Bonus");
			
			if (TimeCompare.newDay==true) {	
				PlayerPrefs.SetInt("Bonus", bonusDay + 1);	
				PlayerPrefs.SetInt("Special_Offer", 0);
				PlayerPrefs.SetInt("One_Shot_Offer", 0);
				PlayerPrefs.SetInt("Offer_Was_Shown", 0);
								
			}
			
			// Range(0, 4) returns 0 to 3, so the diamond reward prompt appears on about one start
			// in four.
			if (UnityEngine.Random.Range(0, 4) == 1) {
				Invoke("RewardDiamond", 2);
			}
			
			// The special offer runs from 19:00 on even bonus days above 1, or on weekends, unless
			// it has finished already or a one-shot offer is active.
			if (System.DateTime.Now.Hour > 18 && PlayerPrefs.GetInt("One_Shot_Offer") != 1 && PlayerPrefs.GetInt("Special_Offer") != 2 && bonusDay%2 == 0 && bonusDay > 1) {
				PlayerPrefs.SetInt("Special_Offer", 1);
				Invoke("SpecialOffer", 3);
			}
			else if ((System.DateTime.Today.DayOfWeek == DayOfWeek.Saturday || System.DateTime.Today.DayOfWeek == DayOfWeek.Sunday) && PlayerPrefs.GetInt("One_Shot_Offer") != 1 && PlayerPrefs.GetInt("Special_Offer") != 2 && bonusDay > 1) {
				PlayerPrefs.SetInt("Special_Offer", 1);
				Invoke("SpecialOffer", 3);
			}
			
			else {
				// Otherwise the countdown is reset to 1800, which SpecialOffer treats as not
				// started.
				PlayerPrefs.SetInt("Special_Offer_Timer", 1800);
				NGUITools.SetActive(specialOfferVignette, false);
			}
			
			// The one-shot offer needs a bonus day divisible by 3, or a weekend, and is skipped
			// while the special offer is active. Example: on bonus day 6 after 19:00 the special
			// offer starts just above, so this check reads 1 and fails.
			if (System.DateTime.Now.Hour > 18 && PlayerPrefs.GetInt("Special_Offer") != 1 && PlayerPrefs.GetInt("One_Shot_Offer") != 2 && bonusDay%3 == 0 && bonusDay > 1) {
				PlayerPrefs.SetInt("One_Shot_Offer", 1);
				Invoke("OneShotOffer", 3);
			}
			
			else if (System.DateTime.Today.DayOfWeek == DayOfWeek.Saturday || System.DateTime.Today.DayOfWeek == DayOfWeek.Sunday) {
				if (PlayerPrefs.GetInt("Special_Offer") != 1 && PlayerPrefs.GetInt("One_Shot_Offer") != 2 && bonusDay > 1) {
					PlayerPrefs.SetInt("One_Shot_Offer", 1);
					Invoke("OneShotOffer", 3);
				}
			}
			
			// After a long absence (timeDiff above 345600) with every bonus day used, the counter
			// is wound back. Example: with 7 entries, bonusDay 7 becomes 5, which pays entry 5 and
			// previews entry 6.
			if (TimeCompare.timeDiff > 345600 && bonusDay >= coinsBonus.Length) {
				bonusDay = coinsBonus.Length - 2;
				PlayerPrefs.SetInt("Bonus", bonusDay);
				Invoke("Bonus", 1);
			}
			else if (TimeCompare.newDay == true && bonusDay < coinsBonus.Length) {
				Invoke("Bonus", 1);
			}
			
			// Clearing newDay keeps a repeat of Start on resume from counting the same day twice.
			TimeCompare.newDay = false;	
			
		}
		
		// Tomorrow's preview reads the next entry and is hidden on the last day.
		if (bonusDay < coinsBonus.Length - 1) {
			
			if (coinsBonus[bonusDay + 1] != 0) {
				NGUITools.SetActive(diamondsTommorow, false);
				NGUITools.SetActive(coinsTommorow, true);
				bonusTommorowLabel.text = coinsBonus[(bonusDay + 1)].ToString();
			}
			else {
				NGUITools.SetActive(diamondsTommorow, true);
				NGUITools.SetActive(coinsTommorow, false);
				bonusTommorowLabel.text = diamondsBonus[(bonusDay + 1)].ToString();
			}
		}
		else {
			NGUITools.SetActive(bonusTommorowMenu, false);
		}

	}

	void OnDestroy () {
		Singleton<AndroidNotificationManager>.Instance.OnNotificationIdLoaded -= OnNotificationIdLoaded;
	}

	private void OnNotificationIdLoaded (int notificationid) {
		// Notification id 4 grants 20 diamonds at once.
		if (notificationid == 4) {
			Loader.diamondsAdd = 20;
			Loader.DiamondsImmediate();
		}
	}
	
	/// <summary>
	/// Resume reruns Start, which adds the notification handler again in place of the old one.
	/// </summary>
	void OnApplicationPause(bool paused) {	
		if (paused == false) {
			Start();
		}
	}
	
	/// <summary>
	/// Shows the popup only if no offer popup has been shown yet and no level up is waiting, but
	/// always shows the vignette and starts the countdown.
	/// </summary>
	private void SpecialOffer() {
	
		if (PlayerPrefs.GetInt("Offer_Was_Shown") == 0 && LevelManager.isWaitingLevelUp == false) {
		
			Sound.sound.SpecialOffer();
			PlayerPrefs.SetInt("Offer_Was_Shown", 1);		
			Loader.loader.SpecialOfferGraphics();
			IDManager.HideStaticBanner();
			ActiveAnimation.Play(specialOfferAnimation,"Screen_Visibility", AnimationOrTween.Direction.Reverse, AnimationOrTween.EnableCondition.EnableThenPlay, AnimationOrTween.DisableCondition.DoNotDisable);
		
		}

		NGUITools.SetActive(specialOfferVignette, true);	

		// A stored 1800 marks a fresh countdown; any other value has the time away subtracted.
		// Example: 600 saved with timeDiff 100 resumes at 500, and a negative result expires the
		// offer on the first tick.
		if (PlayerPrefs.GetInt("Special_Offer_Timer") != 1800) {		
			timer = PlayerPrefs.GetInt("Special_Offer_Timer") - (int)TimeCompare.timeDiff;			
			PlayerPrefs.SetInt("Special_Offer_Timer", timer);
		}
		else {
			timer = 1800;
		}


		
		CancelInvoke("SpecialOfferTimer");
		InvokeRepeating("SpecialOfferTimer", 0, 1);

	}
	
	private void OneShotOffer() {
		
		if (PlayerPrefs.GetInt("Offer_Was_Shown") == 0 && LevelManager.isWaitingLevelUp == false) {
		
			Sound.sound.SpecialOffer();
			PlayerPrefs.SetInt("Offer_Was_Shown", 1);
			IDManager.HideStaticBanner();
			Loader.loader.OneShotOfferGraphics();
			ActiveAnimation.Play(oneShotOfferAnimation,"Screen_Visibility", AnimationOrTween.Direction.Reverse, AnimationOrTween.EnableCondition.EnableThenPlay, AnimationOrTween.DisableCondition.DoNotDisable);
		
		}
		
	}
	
	/// <summary>
	/// Declining stores 2, which both one-shot checks in Start reject.
	/// </summary>
	public void Never() {
		PlayerPrefs.SetInt("One_Shot_Offer", 2);
	}
	
	private void RewardDiamond() {
		ActiveAnimation.Play(rewardAnimation,"Video_Diamond", AnimationOrTween.Direction.Forward, AnimationOrTween.EnableCondition.EnableThenPlay, AnimationOrTween.DisableCondition.DoNotDisable);
	}
	
	
	/// <summary>
	/// Pays today's entry, coins when the coin entry is nonzero and diamonds otherwise.
	/// </summary>
	private void Bonus() {
		
		IDManager.HideStaticBanner();
		
		ActiveAnimation.Play(bonusAnimation,"Screen_Visibility", AnimationOrTween.Direction.Reverse, AnimationOrTween.EnableCondition.EnableThenPlay, AnimationOrTween.DisableCondition.DoNotDisable);

		Sound.sound.Bonus();
		NGUITools.SetActive(bonusMenu, true);
		
		if (coinsBonus[bonusDay] != 0) {		
			Loader.coinsAdd = coinsBonus[bonusDay];
			Loader.CoinsImmediate();
			NGUITools.SetActive(diamonds, false);
			NGUITools.SetActive(coins, true);
			bonus.text = coinsBonus[bonusDay].ToString();
		}
		else {
			Loader.diamondsAdd = diamondsBonus[bonusDay];
			Loader.DiamondsImmediate();
			NGUITools.SetActive(diamonds, true);	
			NGUITools.SetActive(coins, false);
			bonus.text = diamondsBonus[bonusDay].ToString();
		}
	}


	/// <summary>
	/// Counts down once per second and saves every 20 s, so after a restart the countdown can
	/// resume up to 19 s above where it stopped; 1800 shows as 30:00. At zero the offer is marked
	/// finished and the vignette is hidden.
	/// </summary>
	void SpecialOfferTimer () {
		
		if (timer > 0) {
			timer -= 1;	
			
			if (timer % 20 == 0) {
				PlayerPrefs.SetInt("Special_Offer_Timer", timer);
			}

			TimeSpan span = TimeSpan.FromSeconds(timer);
			string offerTimerText = string.Format("{0:D2}:{1:D2}", span.Minutes, span.Seconds);

			offerTimer.text = offerTimerText;
			offerTimerAlwaysVisible.text = offerTimerText;

		}
		else {
			PlayerPrefs.SetInt("Special_Offer", 2);
			PlayerPrefs.SetInt("Special_Offer_Timer", 1800);
			NGUITools.SetActive(specialOfferVignette, false);
		}
	
	}
	




}
