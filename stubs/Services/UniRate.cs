// Stand-in for the rating plug-in's UniRate: whether to ask for a rating, and the store page.
using UnityEngine;

public class UniRate : MonoBehaviour
{
	static UniRate instance;
	bool remindedThisLaunch;

	public static UniRate Instance
	{
		get
		{
			if (instance == null) instance = new GameObject("UniRate").AddComponent<UniRate>();
			return instance;
		}
	}

	public bool ShouldPromptForRating()
	{
		bool prompt = PlayerPrefs.GetInt("UniRate_Rated") == 0 && PlayerPrefs.GetInt("UniRate_Declined") == 0 && !remindedThisLaunch;
		Debug.Log("[Rate] ShouldPromptForRating " + prompt);
		return prompt;
	}

	public void RateIfNetworkAvailable()
	{
		Debug.Log("[Rate] RateIfNetworkAvailable");
		Application.OpenURL("market://details");
	}

	void UniRateUserWantToRate()
	{
		Debug.Log("[Rate] UniRateUserWantToRate");
		PlayerPrefs.SetInt("UniRate_Rated", 1);
	}

	void UniRateUserDeclinedPrompt()
	{
		Debug.Log("[Rate] UniRateUserDeclinedPrompt");
		PlayerPrefs.SetInt("UniRate_Declined", 1);
	}

	void UniRateUserWantRemind()
	{
		Debug.Log("[Rate] UniRateUserWantRemind");
		remindedThisLaunch = true;
	}
}
