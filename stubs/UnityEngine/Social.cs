// Stand-in for the engine's Social API (UnityEngine.SocialPlatforms): the interfaces a sign-in and leaderboard
// platform implements, and Social, which routes every call to the active platform (set by the platform's Activate).
using System;
using UnityEngine.SocialPlatforms;

namespace UnityEngine.SocialPlatforms {
	public interface ISocialPlatform {
		ILocalUser localUser { get; }
		void ReportScore(long score, string board, Action<bool> callback);
	}

	public interface IUserProfile {
		string id { get; }
		string userName { get; }
	}

	public interface ILocalUser : IUserProfile {
		bool authenticated { get; }
		void Authenticate(Action<bool> callback);
	}

	/// <summary>One player's entry on a leaderboard.</summary>
	public interface IScore {
		long value { get; }
		int rank { get; }
		string userID { get; }
	}
}

// Imported by src/LeaderBoardManager.cs; nothing in it is used.
// Imported by LeaderBoardManager.cs, which uses nothing from it; a namespace reaches the game only through a type.
namespace UnityEngine.SocialPlatforms.GameCenter { internal static class GameCenterNamespace { } }

namespace UnityEngine {
	public static class Social {
		public static ISocialPlatform Active { get; set; }
		public static ILocalUser localUser { get { return Active.localUser; } }
		public static void ReportScore(long score, string board, Action<bool> callback) { Active.ReportScore(score, board, callback); }
	}
}
