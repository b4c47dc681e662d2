/*
 * Signs in to Google Play Games, then loads the leaderboard's top scores, the player's own score
 * and their display names, and keeps them for LeaderBoardData to read. Start activates the
 * platform, keeps the object across scene loads and schedules sign-in one second later.
 * GetPlayerScore clears the ready flags, starts the display's waiting coroutine and calls
 * TopScores. The score callback fills users and player, then getUserNames fetches profiles and
 * sets isLeaderBoardReady, which the display polls.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using GooglePlayGames;
using UnityEngine.SocialPlatforms;
using GooglePlayGames.BasicApi;
using GooglePlayGames.BasicApi.Social;
using UnityEngine.SocialPlatforms.GameCenter;

public class UserData
{
	public string name;
	public int score;
	public int rank;
	public string id;
}

public class LeaderBoardManager :  SingeltonBase<LeaderBoardManager>{

	/// <summary>
	/// Set to true only after profile names have loaded. GetPlayerScore resets it to false.
	/// </summary>
	public bool isLeaderBoardReady = false;

	public string leaderboard="YOUR_LEADERBOARD_ID";
	List<UserData> users = null;
	UserData player = null;
	/// <summary>
	/// How many entries LoadScores requests from the top of the public all-time board.
	/// </summary>
	public int top_numbers = 5;
	string[] U_names;
	bool isPlayerLoaded = false;
	void Start () 
	{
		users = new List<UserData> ();
		player = new UserData ();
		Debug.Log ("LB Call for Login");
		Debug.Log ("LB Into android group");
		GooglePlayGames.PlayGamesPlatform.DebugLogEnabled = true;
		GooglePlayGames.PlayGamesPlatform.Activate ();
		DontDestroyOnLoad (gameObject);
		Invoke ("LoginLeaderBoard", 1f);
	}
	public void OnAddScoreToLeaderBorad(long val)
	{
		
		// Scores are reported only for a signed-in user. Otherwise the call does nothing.
		if (Social.localUser.authenticated)
		{
			Debug.Log("LB Add score local user id:"+Social.localUser.id);
			Social.ReportScore(val, leaderboard, (bool success) => {
				if(success)
				{
					Debug.Log("LB Update Score Success: "+val);
				}else
				{
					Debug.Log("LB Update Score Fail");
				}
			});
		}
	}

	public void OnShowLeaderBoard()
	{
		Debug.Log ("LB Call to leaderboard");
		((PlayGamesPlatform)Social.Active).ShowLeaderboardUI (leaderboard);
	}

	void getUserNames()
	{
		Debug.Log ("LB getuserNamesFuntion");
		// There is one slot per top entry plus a final slot for the player. With 5 entries the
		// array holds 6 ids, and the player's is at index 5.
		U_names = new string[users.Count + 1];
		for (int i = 0; i < U_names.Length-1; i++)
		{
			U_names [i] = users [i].id;
		}
		U_names [U_names.Length - 1] = player.id;
		GooglePlayGames.PlayGamesPlatform.Instance.LoadUsers (U_names, (IUserProfile[] uProfiles) => {
			if(uProfiles.Length > 0)
			{
				Debug.Log("LB user profiles found");
				for (int i = 0; i < uProfiles.Length; i++)
				{
					// Profiles are matched back to entries by id, so the order of the returned
					// array does not matter.
					if (uProfiles [i].id == player.id)
					{
						player.name = uProfiles [i].userName;
					} 
					else
					{
						for(int j = 0;j < users.Count; j++)
						{
							if ( users [j].id == uProfiles [i].id)
							{
								users [j].name = uProfiles [i].userName;
							}
						}
					}
				}
				// Readiness is signalled only when at least one profile came back. With none, the
				// flag stays false and the display keeps polling.
				isLeaderBoardReady = true;
			}
			else
			{
				Debug.Log("LB no user profiles found");
			}
		});
	}


	public void TopScores()
	{
		StartCoroutine (TopScores_fn ());
	}
	IEnumerator TopScores_fn()
	{
		yield return new WaitForSeconds (1.0f);
					// Entries from a previous load are dropped before new ones are added. Names
					// start empty until getUserNames fills them.
					users.Clear();
					List<string> U_names = new List<string> ();
					if(Social.localUser.authenticated)
						GooglePlayGames.PlayGamesPlatform.Instance.LoadScores (leaderboard,
				                                                               LeaderboardStart.TopScores,
				                                                               top_numbers,
				                                                               LeaderboardCollection.Public,
				                                                               LeaderboardTimeSpan.AllTime,
				                                                               (LeaderboardScoreData data) =>{
					if (data.Valid)
					{
						Debug.Log("LB data count : "+data.Scores.Length);
						for (int i = 0;i < data.Scores.Length; i++)
						{
							int score = (int)data.Scores[i].value;
							int rank = data.Scores[i].rank;
							string uid = data.Scores[i].userID;
							UserData user = new UserData ();
							user.name = string.Empty;
							user.rank = rank;
							user.score = score;
							user.id = uid;
							users.Add (user);
						}
						// The player's own entry comes from the same response, so the player is
						// known even when ranked outside the top entries.
						player.score = (int)data.PlayerScore.value;
						player.rank = data.PlayerScore.rank;
						player.id = data.PlayerScore.userID;
						getUserNames ();

					}
					else
					{
						Debug.Log("data invalid in leaderboard");
					}

				});
	}
	public List<UserData> getUsersData()
	{
		return users;
	}
	public UserData getPlayerData()
	{
		return player;
	}
	public void GetPlayerScore()
	{
		isLeaderBoardReady = false;
		isPlayerLoaded = false;
        player.id = "1245585";
        Debug.Log("LB GetPlayerScore");
		LeaderBoardData data = FindObjectOfType<LeaderBoardData> ();
		data.WaitForLeaderBoardLoad ();
		Debug.Log("LB Calling Top Score");
		TopScores();
	}
	private void LoginLeaderBoard ()
	{

		Debug.Log ("LB Login Call");
		Social.localUser.Authenticate ((bool success) => {

			if (success)
			{
				Debug.Log("LB Login Sucess");

			}
			else {
				Debug.Log ("LB Login failed");
			}
		});
	}
    void Update()
    {
        
    }
	
}
