// Stand-in for the Google Play game services plug-in: sign-in, achievements and leaderboards kept in memory.
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Keeps sign-in, achievements and scores in static memory; authenticate succeeds at once, unlocks
/// and scores sent before it are dropped, and the show methods only log.
/// </summary>
public static class PlayGameServices
{
	private static bool signedIn;
	private static readonly List<string> achievements = new List<string>();
	private static readonly Dictionary<string, List<long>> scores = new Dictionary<string, List<long>>();

	public static void authenticate()
	{
		signedIn = true;
		Debug.Log("PlayGameServices: signed in");
	}

	public static bool isSignedIn()
	{
		return signedIn;
	}

	public static void unlockAchievement(string achievementId, bool showsCompletionNotification)
	{
		if (!signedIn || achievements.Contains(achievementId))
		{
			return;
		}
		achievements.Add(achievementId);
		if (showsCompletionNotification)
		{
			Debug.Log("PlayGameServices: achievement unlocked: " + achievementId);
		}
	}

	public static void showAchievements()
	{
		Debug.Log("PlayGameServices: achievements unlocked (" + achievements.Count + "): " + string.Join(", ", achievements));
	}

	public static void submitScore(string leaderboardId, long score)
	{
		if (!signedIn)
		{
			return;
		}
		List<long> list;
		if (!scores.TryGetValue(leaderboardId, out list))
		{
			list = new List<long>();
			scores[leaderboardId] = list;
		}
		list.Add(score);
		Debug.Log("PlayGameServices: score " + score + " submitted to " + leaderboardId);
	}

	/// <summary>Prints the scores submitted to the leaderboard, best first.</summary>
	public static void showLeaderboard(string leaderboardId)
	{
		List<long> list;
		List<long> sorted = scores.TryGetValue(leaderboardId, out list) ? new List<long>(list) : new List<long>();
		sorted.Sort((a, b) => b.CompareTo(a));
		Debug.Log("PlayGameServices: leaderboard " + leaderboardId + " (" + sorted.Count + "): " + string.Join(", ", sorted));
	}
}
