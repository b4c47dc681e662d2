/*
 * Fills a fixed set of leaderboard row widgets from the LeaderBoardManager singleton once it
 * reports ready. WaitForLeaderBoardLoad starts a coroutine that hides the body and polls the ready
 * flag every second. When the flag is set, it shows the body and copies the top entries, then the
 * player's entry, into the rows.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;
public class LeaderBoardData : MonoBehaviour {
	public RankData[] dataRows;
	public Text LoadingLB;
	public GameObject LeaderBoardBody;

	private bool isWaiting = false;
	public void setUserData(int rank, string name, int score)
	{
		// Ranks are 1-based, so rank r goes into row r-1. Ranks past the row count are dropped.
		if (rank <= dataRows.Length)
		{
			dataRows [rank-1].SetRankData (rank, name, score, false);
		}
	}

	public void setPlayerDataInRow(int rank, string name, int score)
	{
		if (rank > 0)
		{
			// A player ranked beyond the visible rows takes over the last row. With 5 rows and
			// rank 12, row index 4 shows "12." in the player colour.
			if (rank >= dataRows.Length) 
			{
				dataRows [dataRows.Length - 1].SetRankData (rank, name, score, true);
			} 
			else 
			{
				dataRows [rank - 1].SetRankData (rank, name, score, true);
			}
		}
	}

	public void setDataFromLeaderBoardManager()
	{
		List<UserData> leaderboard = SingeltonBase<LeaderBoardManager>.Instance.getUsersData ();
		UserData player = SingeltonBase<LeaderBoardManager>.Instance.getPlayerData ();

		for (int i = 0;i < leaderboard.Count; i++)
		{
			setUserData (leaderboard [i].rank, leaderboard [i].name, leaderboard [i].score);
		}

		if (player != null)
		{
			setPlayerDataInRow (player.rank, player.name, player.score);
		}
	}

	public void WaitForLeaderBoardLoad()
	{
		// Stops a second polling coroutine from starting. The flag is cleared only at the end of
		// WaitingLeaderboard.
		if (!isWaiting)
		{
			StartCoroutine (WaitingLeaderboard ());
		}
	}

	IEnumerator WaitingLeaderboard()
	{
		isWaiting = true;
		LoadingLB.text = string.Empty;
		if (!SingeltonBase<LeaderBoardManager>.Instance.isLeaderBoardReady)
		{
			LeaderBoardBody.SetActive (false);
		}

		int c = 0;
		yield return new WaitForSeconds (1.0f);
		while (!SingeltonBase<LeaderBoardManager>.Instance.isLeaderBoardReady)
		{
			if (c == 0)
				LoadingLB.text = "";
			else if (c == 1)
				LoadingLB.text = "";
			else
				LoadingLB.text = "";
			c++;
			c %= 3;
			yield return new WaitForSeconds (1.0f);
		}
		LoadingLB.text = string.Empty;
		LeaderBoardBody.SetActive (true);
		setDataFromLeaderBoardManager ();
		yield return new WaitForSeconds (0.1f);

		isWaiting = false;
	}
}
