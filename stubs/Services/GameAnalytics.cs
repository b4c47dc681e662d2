// Stand-in for the GameAnalytics SDK: each event is one log line.
using UnityEngine;

namespace GameAnalyticsSDK {
	public enum GAProgressionStatus { Start, Complete, Fail }

	public static class GameAnalytics {
		public static void NewDesignEvent(string eventId) { Debug.Log("GameAnalytics design: " + eventId); }

		public static void NewProgressionEvent(GAProgressionStatus status, string progression1, string progression2, string progression3, int score) {
			Debug.Log("GameAnalytics progression: " + status + ":" + progression1 + ":" + progression2 + ":" + progression3 + " score " + score);
		}

		/// <summary>
		/// Signature is ignored here; the GameAnalytics SDK sends it with the receipt for
		/// validation.
		/// </summary>
		public static void NewBusinessEvent(string itemType, string itemId, int amount, string receipt, string signature) {
			Debug.Log("GameAnalytics business: " + amount + " " + itemType + " (" + itemId + ") receipt " + receipt);
		}
	}
}
