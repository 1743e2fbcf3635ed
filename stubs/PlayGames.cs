// Stand-in for the Play Games plugin, a sign-in service: it prints what is reported or shown and
// answers success.
using System;

namespace GooglePlayGames {
	public class PlayGamesPlatform {
		public static PlayGamesPlatform Instance = new PlayGamesPlatform();

		public void ShowLeaderboardUI(string leaderboardID) {
			Console.WriteLine("Play Games: leaderboard " + leaderboardID + " shown");
		}

		public void IncrementAchievement(string achievementID, int steps, Action<bool> callback) {
			Console.WriteLine("Play Games: achievement " + achievementID + " incremented by " + steps);
			callback(true);
		}
	}
}

namespace GooglePlayGames.BasicApi {
	// Only here so that the game's using of this namespace compiles.
	class Placeholder {
	}
}
