/*
 * Shows one leaderboard row. A rank of -1 blanks the rank and score but still sets the name, and
 * player rows are tinted with playerColor.
 */
using UnityEngine;
using UnityEngine.UI;
public class RankData : MonoBehaviour {

	public Text RankNumber;
	public Text Name;
	public Text Score;
	public Color playerColor;
	public void SetRankData(int rank, string name, int score,bool is_player)
	{
		if (rank != -1) {
			RankNumber.text = rank.ToString () + ".";
		} else {
			RankNumber.text = string.Empty;
		}
		Name.text = name;
		if (rank != -1) {
			Score.text = score.ToString ();
		} else {
			Score.text = string.Empty;
		}
		if (is_player)
		{
			Name.color = playerColor;
			Score.color = playerColor;
		}
	}
}
