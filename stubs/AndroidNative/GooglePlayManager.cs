// Stand-in for the Android native plug-in's Google Play Games manager: prints the leaderboard
// calls instead of making them.
using System;

public class GooglePlayManager : SA_Singleton<GooglePlayManager>
{
	public void SubmitScoreById(string leaderboardId, long score)
	{
		Console.WriteLine("Google Play: score " + score + " submitted to leaderboard " + leaderboardId);
	}

	public void ShowLeaderBoardById(string leaderboardId)
	{
		Console.WriteLine("Google Play: leaderboard " + leaderboardId + " shown");
	}
}
