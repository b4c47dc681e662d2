// Stand-in for the Google Play Games service behind the Social API: a local player signs in, each leaderboard's best score is kept in PlayerPrefs.
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.SocialPlatforms;
using GooglePlayGames.BasicApi;
using GooglePlayGames.BasicApi.Social;

namespace GooglePlayGames {
	public class PlayGamesPlatform : ISocialPlatform {
		public static bool DebugLogEnabled;
		public static PlayGamesPlatform Instance { get; } = new PlayGamesPlatform();

		readonly LocalUser user = new LocalUser();

		/// <summary>Makes this platform the one behind the Social API.</summary>
		public static PlayGamesPlatform Activate() {
			Social.Active = Instance;
			return Instance;
		}

		public ILocalUser localUser { get { return user; } }

		/// <summary>Keeps the score if it beats the player's best; only a signed-in player can report.</summary>
		public void ReportScore(long score, string board, Action<bool> callback) {
			if (user.authenticated) {
				if (score > Best(board)) PlayerPrefs.SetString("PlayGames_" + board, score.ToString());
				Log("score " + score + " reported to " + board);
			}
			callback(user.authenticated);
		}

		/// <summary>The top rowCount scores, highest first, and the player's own (rank 0 when the player has none).</summary>
		public void LoadScores(string board, LeaderboardStart start, int rowCount, LeaderboardCollection collection, LeaderboardTimeSpan timeSpan, Action<LeaderboardScoreData> callback) {
			Score[] ranked = Ranked(board);
			callback(new LeaderboardScoreData {
				Valid = user.authenticated,
				Scores = ranked.Take(rowCount).ToArray(),
				PlayerScore = ranked.FirstOrDefault(s => s.userID == user.id) ?? new Score(user.id, 0, 0)
			});
		}

		/// <summary>The profiles of the asked players that the service knows: the local player's.</summary>
		public void LoadUsers(string[] userIds, Action<IUserProfile[]> callback) {
			callback(userIds.Contains(user.id) ? new IUserProfile[] { user } : new IUserProfile[0]);
		}

		public void ShowLeaderboardUI(string board) {
			Debug.Log("Leaderboard " + board + ": " + string.Join(", ", Ranked(board).Select(s => s.rank + ". " + s.userID + " " + s.value)));
		}

		public void UnlockAchievement(string id) {
			if (user.authenticated) Log("achievement " + id + " unlocked");
		}

		/// <summary>The player's best on the board, kept from run to run; long.MinValue before any.</summary>
		static long Best(string board) { string best = PlayerPrefs.GetString("PlayGames_" + board, ""); return best == "" ? long.MinValue : long.Parse(best); }

		/// <summary>The local player is the only one the service knows.</summary>
		Score[] Ranked(string board) {
			long best = Best(board);
			return best == long.MinValue ? new Score[0] : new[] { new Score(user.id, best, 1) };
		}

		internal static void Log(string message) { if (DebugLogEnabled) Debug.Log("PlayGames: " + message); }
	}
}

namespace GooglePlayGames.BasicApi {
	public enum LeaderboardStart { TopScores }
	public enum LeaderboardCollection { Public }
	public enum LeaderboardTimeSpan { AllTime }

	public class LeaderboardScoreData {
		public bool Valid { get; internal set; }
		public IScore[] Scores { get; internal set; }
		public IScore PlayerScore { get; internal set; }
	}
}

namespace GooglePlayGames.BasicApi.Social {
	/// <summary>The player on this device: signing in always succeeds.</summary>
	class LocalUser : ILocalUser {
		public string id { get { return "player"; } }
		public string userName { get { return "Player"; } }
		public bool authenticated { get; private set; }
		public void Authenticate(Action<bool> callback) {
			authenticated = true;
			PlayGamesPlatform.Log("signed in as " + userName);
			callback(true);
		}
	}

	class Score : IScore {
		public Score(string userID, long value, int rank) { this.userID = userID; this.value = value; this.rank = rank; }
		public string userID { get; private set; }
		public long value { get; private set; }
		public int rank { get; private set; }
	}
}
