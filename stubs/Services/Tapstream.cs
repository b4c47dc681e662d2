// Stand-in for the Tapstream attribution SDK: creating the tracker is one log line.
using UnityEngine;

public static class Tapstream {
	public class Config { }

	public static void Create(string accountName, string developerSecret, Config config) { Debug.Log("Tapstream: tracker created for " + accountName); }
}
