// Stand-in for the rating plug-in's UniRate: whether to ask for a rating, and the store page.
using System;
using UnityEngine;

public class UniRate : MonoBehaviour
{
	static UniRate instance;
	static bool remindedThisLaunch;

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
		Console.WriteLine("[Rate] ShouldPromptForRating " + prompt);
		return prompt;
	}

	public void RateIfNetworkAvailable()
	{
		Console.WriteLine("[Rate] RateIfNetworkAvailable");
		// This opens a fixed address at once, without the network check that UniRate makes first.
		Application.OpenURL("market://details");
	}

	void UniRateUserWantToRate()
	{
		Console.WriteLine("[Rate] UniRateUserWantToRate");
		PlayerPrefs.SetInt("UniRate_Rated", 1);
	}

	void UniRateUserDeclinedPrompt()
	{
		Console.WriteLine("[Rate] UniRateUserDeclinedPrompt");
		PlayerPrefs.SetInt("UniRate_Declined", 1);
	}

	void UniRateUserWantRemind()
	{
		Console.WriteLine("[Rate] UniRateUserWantRemind");
		remindedThisLaunch = true;
	}
}
