/*
 * Runs a rotating mini-game challenge. One game at a time, chosen by an index into the parallel
 * arrays icone, reward and scoreToReach, must reach a target score, and its progress lives in
 * PlayerPrefs keys built from the icon GameObject's name. Start deducts elapsed time from the
 * saved countdown, restores the index, then runs Check, Init and a once-per-second ChallengeTimer.
 * When the countdown ends below target, ReactiveChallenge picks another game with 10 hours.
 * GetReward pays diamonds and starts a 3-hour wait. Reussites sends locally counted achievement
 * progress to Google Play and zeroes those counters.
 */
using UnityEngine;
using SA.Common.Pattern;

public class ChallengeManager : MonoBehaviour {

	public GameObject[] icone;
	public GameObject challengeDone;
	public int[] reward;
	public int[] scoreToReach;
	public GameObject wait;
	public UILabel challengeDoneLabel;
	public UILabel rewardLabel;
	public UILabel scoreToReachLabel;
	public UILabel challengeTimer;
	public Animation rewardAnimation;

	public int challengeCurrentIndex;
	public int challengeIndex;
	public static int timer;

	void Start () {
		// Removing the handler before adding it keeps exactly one subscription, since Start runs
		// again on every resume from pause.
		GooglePlayConnection.ActionConnectionResultReceived -= ActionConnectionResultReceived;
		GooglePlayConnection.ActionConnectionResultReceived += ActionConnectionResultReceived;

		// The result can go below zero after a long absence; ChallengeTimer treats any value of
		// zero or less as expired.
		timer = PlayerPrefs.GetInt("Challenge_Timer") - (int)TimeCompare.timeDiff;
		PlayerPrefs.SetInt("Challenge_Timer", timer);

		challengeCurrentIndex = PlayerPrefs.GetInt("Challenge_Index");
		if (challengeCurrentIndex >= reward.Length) 
		{
			challengeCurrentIndex = 7;
		}
		else if (challengeCurrentIndex < 0)
		{
			challengeCurrentIndex = 0;
		}

		Check();
		Init();

		CancelInvoke("ChallengeTimer");
		InvokeRepeating("ChallengeTimer", 0f,1f);
	}

	void Init()
	{
		// Toutes les icones
		for (int i=0; i<reward.Length; i++)
		{
			// The loop runs over reward.Length, so icone must have at least as many entries as
			// reward.
			NGUITools.SetActive(icone[i], false);
		}

		// Change Range si score est depasse
		if (PlayerPrefs.GetInt("Game_" + icone[challengeCurrentIndex].name + "_BestScore") > scoreToReach[challengeCurrentIndex] &&
			PlayerPrefs.GetInt("Game_" + icone[challengeCurrentIndex].name + "_Challenge") == 0)
		{
			// Calcul si grosse difference
			for (int i=10; i>0; i--)
			{
				// When the best score beats the target and no challenge is recorded, the reward is
				// scaled by the largest i from 10 down to 1 with best above target × i, and the
				// target is raised to the best score. Example: target 100, reward 5, best 350
				// gives i = 3, reward 15 and target 350. The arrays change in memory only.
				if (PlayerPrefs.GetInt("Game_" + icone[challengeCurrentIndex].name + "_BestScore") > scoreToReach[challengeCurrentIndex] * i)
				{
					reward[challengeCurrentIndex] = reward[challengeCurrentIndex] * i;
					break;
				}
			}

			// Get new score
			scoreToReach[challengeCurrentIndex] = PlayerPrefs.GetInt("Game_" + icone[challengeCurrentIndex].name + "_BestScore");
		}


		// Init Icones
		if (PlayerPrefs.GetInt("Challenge_Done") == 0)
		{
			if (scoreToReach[challengeCurrentIndex] < PlayerPrefs.GetInt("Game_" + icone[challengeCurrentIndex].name + "_BestScore"))
			{
				scoreToReach[challengeCurrentIndex] = PlayerPrefs.GetInt("Game_" + icone[challengeCurrentIndex].name + "_BestScore");
			}

			NGUITools.SetActive(icone[challengeCurrentIndex], true);
			// Storing the target in the game's _Challenge key marks the challenge as active, which
			// also stops the scaling above from repeating on the next Init.
			PlayerPrefs.SetInt("Game_" + icone[challengeCurrentIndex].name + "_Challenge", scoreToReach[challengeCurrentIndex]);
		
		}

		// Ecriture des informations
		rewardLabel.text = reward[challengeCurrentIndex].ToString();
		scoreToReachLabel.text = scoreToReach[challengeCurrentIndex].ToString();
	}

	void ChallengeTimer()
	{
		if (timer > 0)
		{
			timer--;

			// Saves only when the count is a multiple of 20, limiting writes; a restart resumes
			// from the last saved value, losing at most 19 seconds of countdown.
			if (timer%20==0)
			{
				PlayerPrefs.SetInt("Challenge_Timer", timer);
			}

			// Temps restant
			System.TimeSpan t = System.TimeSpan.FromSeconds(timer);
			// TimeSpan.Hours drops whole days, which is harmless since the longest countdown set
			// here is 36000 seconds, or 10 hours.
			string answer = string.Format("{0:D2}:{1:D2}:{2:D2}", t.Hours, t.Minutes, t.Seconds);
			challengeTimer.text = answer;
		}
		else if (PlayerPrefs.GetInt("Game_" + icone[challengeCurrentIndex].name + "_Score") < scoreToReach[challengeCurrentIndex])
		{
			// An expired countdown with the target already met does nothing here and waits for
			// GetReward.
			ReactiveChallenge();
		}
	}

	void ReactiveChallenge()
	{
		PlayerPrefs.SetInt("Game_" + icone[challengeCurrentIndex].name + "_Challenge", 0);
		PlayerPrefs.SetInt("Challenge_Timer", 36000);
		timer = 36000;

		// Nouveau challenge !
		challengeIndex = Random.Range(0, reward.Length);

		// Random.Range with ints yields 0 to Length − 1. A repeat of the current game moves to the
		// next index, or to the previous one when it is the last. Example: length 8, current 7,
		// draw 7 gives 6.
		if (challengeIndex != challengeCurrentIndex)
		{
			PlayerPrefs.SetInt("Challenge_Index", challengeIndex);
			challengeCurrentIndex = challengeIndex;
		}
		else if (challengeIndex+1 < reward.Length)
		{
			PlayerPrefs.SetInt("Challenge_Index", challengeIndex+1);
			challengeCurrentIndex = challengeIndex+1;
		}
		else
		{
			PlayerPrefs.SetInt("Challenge_Index", challengeIndex-1);
			challengeCurrentIndex = challengeIndex-1;
		}

		PlayerPrefs.SetInt("Achievement_Notifs", 0);
		NotifsManager.notifs.InitAchievementNotifs();
		
		// Activer icones challenge et starting score
		NGUITools.SetActive(challengeDone, true);
		// The new game's score key is reset below so the challenge starts from zero.
		NGUITools.SetActive(icone[challengeCurrentIndex], true);
		PlayerPrefs.SetInt("Game_" + icone[challengeCurrentIndex].name + "_Score", 0);
		
		PlayerPrefs.SetInt("Challenge_Done", 0);
		NGUITools.SetActive(wait, false);
		
		Init();
	}
	
	void Check()
	{
		// Si challenge fait
		if (PlayerPrefs.GetInt("Game_" + icone[challengeCurrentIndex].name + "_Score") >= scoreToReach[challengeCurrentIndex] && PlayerPrefs.GetInt("Challenge_Done") == 1)
		{
			// With the challenge flagged done and the score met, only the achievement notification
			// is cleared; flagged done without the score, the waiting view is shown.
			PlayerPrefs.SetInt("Achievement_Notifs", 0);
			NotifsManager.notifs.InitAchievementNotifs();
		}
		else if (PlayerPrefs.GetInt("Challenge_Done") == 1)
		{
			ChallengeDone();
		}
	}

	void ChallengeDone()
	{
		// Reward
		NGUITools.SetActive(challengeDone, false);
		for (int i=0; i<reward.Length; i++)
		{
			NGUITools.SetActive(icone[i], false);
		}
		NGUITools.SetActive(wait, true);
	}

	public void GetReward()
	{
		// Pays out only when the score has reached the target and Challenge_Done is 1. It resets
		// the game's keys, adds the reward through Loader, and sets a 10800-second (3-hour) wait
		// before ChallengeTimer can start a new challenge.
		if (PlayerPrefs.GetInt("Game_" + icone[challengeCurrentIndex].name + "_Score") >= scoreToReach[challengeCurrentIndex] && PlayerPrefs.GetInt("Challenge_Done") == 1)
		{
			ChallengeDone();

			PlayerPrefs.SetInt("challenger", PlayerPrefs.GetInt("challenger") +1);
			AchievementNotif();

			PlayerPrefs.SetInt("Game_" + icone[challengeCurrentIndex].name + "_Challenge", 0);
			PlayerPrefs.SetInt("Game_" + icone[challengeCurrentIndex].name + "_Score", 0);
			PlayerPrefs.SetInt("Challenge_Done", 1);
			
			Loader.diamondsAdd = reward[challengeCurrentIndex];
			Loader.DiamondsImmediate();
			challengeDoneLabel.text = reward[challengeCurrentIndex].ToString();
			PlayerPrefs.SetInt("Challenge_Timer", 3 * 60 * 60); // 3 heures
			timer = 3 * 60 * 60; // 3 heures
			Sound.sound.Bonus();
			ActiveAnimation.Play(rewardAnimation, "Screen_Visibility", AnimationOrTween.Direction.Forward, AnimationOrTween.EnableCondition.EnableThenPlay, AnimationOrTween.DisableCondition.DoNotDisable);
		}
	}

	public void AchievementNotif()
	{
		PlayerPrefs.SetInt("Achievement_Notifs", 1);
		NotifsManager.notifs.InitAchievementNotifs();
	}

	// Detect if Application is paused (minimized)
	void OnApplicationPause(bool paused) 
	{
		// Rerunning Start on resume deducts the time spent away and restarts the once-per-second
		// timer after cancelling the old one.
		if (!paused)
		{
			Start ();
		}
	}

	public void Reussites()
	{
		// When not connected, this only starts the connection; the player must call again once
		// connected to send progress.
		if (GooglePlayConnection.State != GPConnectionState.STATE_CONNECTED) {
			GooglePlayConnection.Instance.Connect ();
		} else {
			// we are already connected, let's load our achievemnts
			GooglePlayManager.Instance.LoadAchievements ();	

			// Souriant
			GooglePlayManager.Instance.IncrementAchievementById ("YOUR_ACHIEVEMENT_ID_FASHION", PlayerPrefs.GetInt("fashion"));
			// Each counter is sent as an increment and then zeroed, so every counted unit is
			// reported once.
			PlayerPrefs.SetInt("fashion", 0);
			// Propre
			GooglePlayManager.Instance.IncrementAchievementById ("YOUR_ACHIEVEMENT_ID_HOME_DESIGNER", PlayerPrefs.GetInt("homeDesigner"));
			PlayerPrefs.SetInt("homeDesigner", 0);
			// Vore
			GooglePlayManager.Instance.IncrementAchievementById ("YOUR_ACHIEVEMENT_ID_FEEDER", PlayerPrefs.GetInt("feeder"));
			PlayerPrefs.SetInt("feeder", 0);
			// Proprephoto
			GooglePlayManager.Instance.IncrementAchievementById ("YOUR_ACHIEVEMENT_ID_WASH", PlayerPrefs.GetInt("washPanda"));
			PlayerPrefs.SetInt("washPanda", 0);
			// Dormeur
			GooglePlayManager.Instance.IncrementAchievementById ("YOUR_ACHIEVEMENT_ID_SLEEPER", PlayerPrefs.GetInt("sleeper"));
			PlayerPrefs.SetInt("sleeper", 0);
			// Gamer
			GooglePlayManager.Instance.IncrementAchievementById ("YOUR_ACHIEVEMENT_ID_GAMER", PlayerPrefs.GetInt("gamer"));
			PlayerPrefs.SetInt("gamer", 0);
			// Traveler
			GooglePlayManager.Instance.IncrementAchievementById ("YOUR_ACHIEVEMENT_ID_TRAVELER", PlayerPrefs.GetInt("traveler"));
			PlayerPrefs.SetInt("traveler", 0);
			// Challenge
			GooglePlayManager.Instance.IncrementAchievementById ("YOUR_ACHIEVEMENT_ID_CHALLENGER", PlayerPrefs.GetInt("challenger"));
			PlayerPrefs.SetInt("challenger", 0);

			// Diamants
			if (PlayerPrefs.GetInt("diamondsCollector") == 1)
			{
				// The four flag-based achievements are unlocked rather than incremented, only when
				// their flag equals 1, and their flags are left unchanged.
				GooglePlayManager.Instance.UnlockAchievementById ("YOUR_ACHIEVEMENT_ID_DIAMONDS_COLLECTOR");
			}
			// Gold
			if (PlayerPrefs.GetInt("coinsCollector") == 1)
			{
				GooglePlayManager.Instance.UnlockAchievementById ("YOUR_ACHIEVEMENT_ID_COINS_COLLECTOR");
			}
			// Photo
			if (PlayerPrefs.GetInt("photographer") == 1)
			{
				GooglePlayManager.Instance.UnlockAchievementById ("YOUR_ACHIEVEMENT_ID_PHOTOGRAPHER");
			}
			// Like
			if (PlayerPrefs.GetInt("like") == 1)
			{
				GooglePlayManager.Instance.UnlockAchievementById ("YOUR_ACHIEVEMENT_ID_LIKE");
			}
			
			// Wheel
			GooglePlayManager.Instance.IncrementAchievementById ("YOUR_ACHIEVEMENT_ID_WHEEL_OF_FORTUNE", PlayerPrefs.GetInt("wheelOfFortune"));
			PlayerPrefs.SetInt("wheelOfFortune", 0);
			// brushs
			GooglePlayManager.Instance.IncrementAchievementById ("YOUR_ACHIEVEMENT_ID_TEETH_WASH", PlayerPrefs.GetInt("teethWash"));
			PlayerPrefs.SetInt("teethWash", 0);
			// Achat
			GooglePlayManager.Instance.IncrementAchievementById ("YOUR_ACHIEVEMENT_ID_BUYER", PlayerPrefs.GetInt("buyer"));
			PlayerPrefs.SetInt("buyer", 0);
			
			// Open Achievement Dialog
			GooglePlayManager.Instance.ShowAchievementsUI ();
		}
	}

	public static void ActionConnectionResultReceived(GooglePlayConnectionResult result) {
		if(result.IsSuccess) {
			// Keeps the signed-in player for other scripts once a connection attempt succeeds.
			IDManager.currentPlayer = GooglePlayManager.Instance.player;
		}
	}
}
