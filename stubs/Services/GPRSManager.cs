// Stand-in for the Google Play sign-in and leaderboard service behind RSystem, over the PlayGameServices stand-in.
using UnityEngine;

public class GPRSManager
{
	private const string LEADERBOARD_ID = "LEADERBOARD_BEST_SCORE_ID";

	public void Authenticate()
	{
		Debug.Log("GPRSManager: signing in to Google Play");
		PlayGameServices.authenticate();
	}

	public void SubmitScore(int score)
	{
		PlayGameServices.submitScore(LEADERBOARD_ID, score);
	}

	public void ShowLeaderBoard()
	{
		PlayGameServices.showLeaderboard(LEADERBOARD_ID);
	}
}
