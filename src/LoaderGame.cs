/*
 * Runs one game scene's session UI and saved results: score and coin counters feed labels, and a
 * countdown continue screen leads to GameOver, which banks coins into PlayerPrefs, updates the
 * per-scene best and score keys, and shows the game-over menu. Keys built from the active scene
 * name tie results to that scene. Awake sets the static loaderGame handle, which lets pickups call
 * CoinsBonus. Purchase and rewarded-video callbacks feed into the same flow: a finished video
 * clicks the continue button, and the coin-doubling purchase sets the flag that GameOver reads.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;
using UnityEngine.Advertisements;


public class LoaderGame : MonoBehaviour {
	/// <summary>
	/// The static loaderGame is copied from this field, not from this component, so it must
	/// reference the intended instance.
	/// </summary>
	public LoaderGame loaderGameGO;
	public static LoaderGame loaderGame;
	public UIButton pause;
	public Animation scoreAnimation;
	public Animation continueAnimation;
	public Animation challengeAnimation;
	public GameObject gameOverMenu;
	public GameObject coinX2Menu;
	public GameObject continueMenu;
	public GameObject bestScoreMenu;
	public GameObject IAPCoinsX2Menu;
	public UIButton continueButton;
	public UILabel scoreLabel, bestScoreLabel;
	public UILabel coinsLabel;
	public UILabel continuePriceLabel;
	public UILabel gameOverScoreLabel, gameOverCoinsLabel, gameOverBestScoreLabel;
	public UILabel newHighscore;
	public UIProgressBar continueSlider;
	private Texture2D tex;
	private int addTime;
	internal int score;
	internal int challenge;
	internal int coins;

	public static GooglePlayerTemplate currentPlayer;
	private bool isAdsEnable;
	/// <summary>
	/// True while a rewarded video is in progress, so the continue countdown does not end the game
	/// at zero.
	/// </summary>
	private bool isVideoContinue;
	private string IAPCoinsX2InGames ="com.garvevel.panda.coinsx2ingames";

	void Awake () {
		// Missing Ads or Mute keys read as 0, so by default ads stay off and audio plays.
		if (PlayerPrefs.GetInt ("Ads") == 1) {
			isAdsEnable = true;
		} else {
			isAdsEnable = false;
		}
		if (PlayerPrefs.GetInt ("Mute") == 1) {
			AudioListener.pause = true;
		} else {
			AudioListener.pause = false;
		}
		Application.targetFrameRate = 40;
		loaderGame = loaderGameGO;
		AndroidGoogleAnalytics.Instance.SendView (SceneManager.GetActiveScene().name);
		// Removing before adding keeps the static handler registered once, even though Awake runs
		// again on every scene reload.
		GooglePlayConnection.ActionConnectionResultReceived -= ActionConnectionResultReceived;
		GooglePlayConnection.ActionConnectionResultReceived += ActionConnectionResultReceived;
		// Paired with the removal in OnDestroy, because this instance handler would otherwise stay
		// subscribed after the scene is gone.
		AndroidInAppPurchaseManager.ActionProductPurchased += OnProcessingPurchasedProduct;
	}

	void OnDestroy () {
		AndroidInAppPurchaseManager.ActionProductPurchased -= OnProcessingPurchasedProduct;
	}

	void Start() {
		// An unset best score shows 0, and an unset challenge of 0 turns off the challenge check
		// in Score.
		bestScoreLabel.text = PlayerPrefs.GetInt (SceneManager.GetActiveScene().name + "_BestScore").ToString ();
		score = 0;
		scoreLabel.text = "0";
		coinsLabel.text = "0";
		challenge = PlayerPrefs.GetInt (SceneManager.GetActiveScene().name + "_Challenge");
	}
	public void Restart () {
		SceneManager.LoadScene(SceneManager.GetActiveScene().buildIndex);
	}
	public void Quit () {
		SceneManager.LoadScene("_Main");
	}

	public void Score () {
		score += 1;
		scoreLabel.text = score.ToString();
		ActiveAnimation.Play (scoreAnimation, AnimationOrTween.Direction.Forward);

		// A target of 0 means no challenge; otherwise it fires when the score reaches the target
		// exactly, e.g. a target of 10 triggers on the tenth point.
		if (challenge != 0 && challenge == score) {
			Challenge ();	
		}
	}
	public void Challenge () {
		PlayerPrefs.SetInt ("Challenge_Done", 1);
		PlayerPrefs.SetInt (SceneManager.GetActiveScene().name + "_Score", score);
		ActiveAnimation.Play (challengeAnimation,"Screen_PingPong" ,AnimationOrTween.Direction.Forward, AnimationOrTween.EnableCondition.EnableThenPlay, AnimationOrTween.DisableCondition.DisableAfterForward);
	}
	public void Coins() {
		coins += 1;
		coinsLabel.text = coins.ToString ();
	}

	public void CoinsBonus() {
		coins += 2;
		coinsLabel.text = coins.ToString ();
	}

	public void ContinueMenu () {
		// Skips if either menu is already showing, which prevents a second ContinueStart coroutine
		// from starting.
		if (!gameOverMenu.activeSelf && !continueMenu.activeSelf) {
			SoundGame.sound.ContinueTimer ();
			NGUITools.SetActive (continueMenu, true);
			StartCoroutine ("ContinueStart");
		}
	}
	public void Continue () 
	{
		isVideoContinue = false;
		// Stopping by name works because the coroutine was started by name; clearing the flag lets
		// a later countdown end normally.
		StopCoroutine ("ContinueStart");
		NGUITools.SetActive (continueMenu, false);
	}

	IEnumerator ContinueStart ()
	{
		continueSlider.value = 1;
		while (true) {
			// Each pass removes 0.25 times the frame delta, and the wait resumes at most once per
			// frame, so a full bar drains in about four seconds, e.g. 0.00625 per frame at 40 fps.
			float timer = 0.25f * Time.deltaTime;
			continueSlider.value -= timer;
			// While a video plays, the loop keeps running past zero, so GameOver waits for the
			// video result.
			if (continueSlider.value <= 0 &&!isVideoContinue) {
				break;
			}
			yield return new WaitForSeconds(0.01f);
		}
		GameOver ();
	}
	void ShowAdsImmediate()
	{
		// Integer Random.Range excludes its upper bound, so 1 comes up one time in four; a new
		// interstitial is requested right after one is shown.
		if (isAdsEnable && Random.Range (0, 4) == 1) {
			GoogleMobileAd.ShowInterstitialAd();
			GoogleMobileAd.LoadInterstitialAd();
		}
	}

	public void GameOver () {
		// The active-menu check means repeated calls bank coins and write scores only once.
		if (!gameOverMenu.activeSelf) {
			SoundGame.sound.GameOver ();
          
			ShowAdsImmediate ();

			// With the doubling flag set, session coins count twice, e.g. 7 collected banks 14,
			// and the offer menu is hidden.
			if (PlayerPrefs.GetInt ("Game_CoinX2") == 1) {
				NGUITools.SetActive (coinX2Menu, false);
				PlayerPrefs.SetInt ("Coins", PlayerPrefs.GetInt ("Coins") + (coins * 2));
			} else {
				PlayerPrefs.SetInt ("Coins", PlayerPrefs.GetInt ("Coins") + coins);
			}

			// A new best shows the highscore label and hides bestScoreMenu; a tie or lower score
			// does the reverse.
			if (score > PlayerPrefs.GetInt (SceneManager.GetActiveScene().name + "_BestScore")) {
				// New BestScore
				PlayerPrefs.SetInt (SceneManager.GetActiveScene().name + "_BestScore", score);
				newHighscore.enabled = true;
				NGUITools.SetActive (bestScoreMenu, false);
			} else {
				newHighscore.enabled = false;
				NGUITools.SetActive (bestScoreMenu, true);
			}

			// The current score is the default, so a missing _Score key compares equal and gets
			// created on the first game over.
			if (score >= PlayerPrefs.GetInt (SceneManager.GetActiveScene().name + "_Score", score)) {
				PlayerPrefs.SetInt (SceneManager.GetActiveScene().name + "_Score", score);
			}

			gameOverScoreLabel.text = score.ToString ();
			gameOverCoinsLabel.text = coins.ToString ();
			gameOverBestScoreLabel.text = PlayerPrefs.GetInt (SceneManager.GetActiveScene().name + "_BestScore").ToString ();

			ActiveAnimation.Play (continueAnimation, "Screen_Visibility", AnimationOrTween.Direction.Reverse, AnimationOrTween.EnableCondition.DoNothing, AnimationOrTween.DisableCondition.DisableAfterReverse);
			NGUITools.SetActive (gameOverMenu, true);
		}
	}
	
	public void LeaderBoard() 
	{
		// When not connected, only a connection attempt is made; submitting and showing the board
		// need another call once connected.
		if (GooglePlayConnection.State != GPConnectionState.STATE_CONNECTED) 
		{
			GooglePlayConnection.Instance.Connect ();
		} 
		else 
		{

			GooglePlayManager.Instance.LoadLeaderBoards ();
			// The leaderboard id comes from the scene name, e.g. Game_Classic becomes
			// leaderboard_panda_classic; the saved best is submitted, not the current score.
			GooglePlayManager.Instance.SubmitScore (SceneManager.GetActiveScene().name.Replace ("Game_", "leaderboard_panda_").ToLower (), PlayerPrefs.GetInt (SceneManager.GetActiveScene().name + "_BestScore") );
			GooglePlayManager.Instance.ShowLeaderBoard (SceneManager.GetActiveScene().name.Replace ("Game_", "leaderboard_panda_").ToLower () );
		}
	}

	/// <summary>
	/// Being static, one registration serves every scene load; on success it stores the signed-in
	/// player in currentPlayer.
	/// </summary>
	public static void ActionConnectionResultReceived(GooglePlayConnectionResult result) {
		if(result.IsSuccess) {
			currentPlayer = GooglePlayManager.Instance.player;
		}
	}

	public void Screehshot()
	{
		StartCoroutine (PostScreenshot());
	}
	
	IEnumerator PostScreenshot()
	{
		// ReadPixels must run after rendering finishes, so the capture waits for the end of the
		// frame.
		yield return new WaitForEndOfFrame();
		int width =Screen.width;
		int height = Screen.height;
		NGUITools.Destroy(tex);
		tex = new Texture2D( width, height, TextureFormat.RGB24, false );

		tex.ReadPixels( new Rect(0, 0, width , height), 0, 0);
		tex.Apply();
    Share();
	}

	public void Share()
	{
		// Shares the last captured texture, which stays null until a screenshot has been taken.
		UM_ShareUtility.ShareMedia("My Panda", "My" + SceneManager.GetActiveScene().name + "score:" + score ,tex);
	}

	public void PurchaseCoinsX2InGames()  {
		AndroidInAppPurchaseManager.Client.Purchase(IAPCoinsX2InGames);
	}

	void OnProcessingPurchasedProduct(GooglePurchaseTemplate purchase) {
		// The purchase event fires for every product, so only this SKU grants the reward.
		if (purchase.SKU == IAPCoinsX2InGames)
		{
			RewardCoinsX2InGames ();
		}
    }

	void RewardCoinsX2InGames(){
		// The flag persists and is read by GameOver to double banked coins.
		PlayerPrefs.SetInt ("Game_CoinX2", 1);
		NGUITools.SetActive (IAPCoinsX2Menu, false);
    }

	public void VideoRewardContinue() 
	{
		// A video is offered only while more than a tenth of the countdown remains; setting the
		// flag first stops ContinueStart from ending the game during playback.
		if (continueSlider.value > 0.1f) 
		{
			isVideoContinue = true;
			var options = new ShowOptions { resultCallback = HandleShowResult };
			Advertisement.Show ("rewardedVideo", options);
		}
	}

	private void HandleShowResult(ShowResult result)
	{
		switch(result)
		{
		case ShowResult.Finished:
			// A finished video simulates a click on the continue button, which runs its configured
			// click handlers.
			continueButton.SendMessage("OnClick", SendMessageOptions.DontRequireReceiver);
			break;
		// A skipped or failed video clears the flag, so the countdown can end the game once the
		// bar is empty.
		case ShowResult.Skipped:
			isVideoContinue = false;
			break;
		case ShowResult.Failed:
			isVideoContinue = false;
			break;
		}
	}
}
