// Stand-in for the Google Play Games service behind the Social API: a local player signs in, scores are kept in memory.
using System;
using System.Collections.Generic;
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
		/// <summary>Per leaderboard, each player's best score.</summary>
		readonly Dictionary<string, Dictionary<string, long>> boards = new Dictionary<string, Dictionary<string, long>>();

		/// <summary>Makes this platform the one behind the Social API.</summary>
		public static PlayGamesPlatform Activate() {
			Social.Active = Instance;
			return Instance;
		}

		public ILocalUser localUser { get { return user; } }

		/// <summary>Keeps the score if it beats the player's best; only a signed-in player can report.</summary>
		public void ReportScore(long score, string board, Action<bool> callback) {
			if (user.authenticated) {
				Dictionary<string, long> scores;
				if (!boards.TryGetValue(board, out scores)) boards[board] = scores = new Dictionary<string, long>();
				long best;
				if (!scores.TryGetValue(user.id, out best) || score > best) scores[user.id] = score;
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

		Score[] Ranked(string board) {
			Dictionary<string, long> scores;
			if (!boards.TryGetValue(board, out scores)) return new Score[0];
			return scores.OrderByDescending(s => s.Value).Select((s, i) => new Score(s.Key, s.Value, i + 1)).ToArray();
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
