// Stand-in for the Game Center plug-in: prints the screen it would show.
using System;

namespace AVGameCenter
{
	public static class AVGameCenterUnity
	{
		public static void ShowAchievements()
		{
			Console.WriteLine("Game Center: achievements shown");
		}

		public static void ShowLeaderboards()
		{
			Console.WriteLine("Game Center: leaderboards shown");
		}
	}
}
