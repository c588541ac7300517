// Stand-in for the device plug-in's GooglePlayManager: achievements and leaderboards, only printed.
using System;
using SA.Common.Pattern;

/// <summary>
/// Every method here only prints its arguments, while the plug-in passes them on to the Google Play
/// Games services.
/// </summary>
public class GooglePlayManager : Singleton<GooglePlayManager>
{
	/// <summary>The signed-in player; null until GooglePlayConnection connects.</summary>
	public GooglePlayerTemplate player;

	public void LoadAchievements()
	{
		Console.WriteLine("[GooglePlay] LoadAchievements");
	}

	public void IncrementAchievementById(string id, int steps)
	{
		Console.WriteLine("[GooglePlay] IncrementAchievementById " + id + " " + steps);
	}

	public void UnlockAchievementById(string id)
	{
		Console.WriteLine("[GooglePlay] UnlockAchievementById " + id);
	}

	public void ShowAchievementsUI()
	{
		Console.WriteLine("[GooglePlay] ShowAchievementsUI");
	}

	public void LoadLeaderBoards()
	{
		Console.WriteLine("[GooglePlay] LoadLeaderBoards");
	}

	public void SubmitScore(string leaderboardId, long score)
	{
		Console.WriteLine("[GooglePlay] SubmitScore " + leaderboardId + " " + score);
	}

	public void ShowLeaderBoard(string leaderboardId)
	{
		Console.WriteLine("[GooglePlay] ShowLeaderBoard " + leaderboardId);
	}
}
