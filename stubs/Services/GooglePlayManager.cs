// Stand-in for the device plug-in's GooglePlayManager: achievements and leaderboards, only printed.
using SA.Common.Pattern;
using UnityEngine;

public class GooglePlayManager : Singleton<GooglePlayManager>
{
	/// <summary>The signed-in player; null until GooglePlayConnection connects.</summary>
	public GooglePlayerTemplate player;

	public void LoadAchievements()
	{
		Debug.Log("[GooglePlay] LoadAchievements");
	}

	public void IncrementAchievementById(string id, int steps)
	{
		Debug.Log("[GooglePlay] IncrementAchievementById " + id + " " + steps);
	}

	public void UnlockAchievementById(string id)
	{
		Debug.Log("[GooglePlay] UnlockAchievementById " + id);
	}

	public void ShowAchievementsUI()
	{
		Debug.Log("[GooglePlay] ShowAchievementsUI");
	}

	public void LoadLeaderBoards()
	{
		Debug.Log("[GooglePlay] LoadLeaderBoards");
	}

	public void SubmitScore(string leaderboardId, long score)
	{
		Debug.Log("[GooglePlay] SubmitScore " + leaderboardId + " " + score);
	}

	public void ShowLeaderBoard(string leaderboardId)
	{
		Debug.Log("[GooglePlay] ShowLeaderBoard " + leaderboardId);
	}
}
