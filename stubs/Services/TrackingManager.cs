// Stand-in for the analytics service behind RSystem: prints each event with its values.
using UnityEngine;

/// <summary>
/// Prints each analytics event and its values to the log, sending nothing; a null boostConfig is
/// logged as none.
/// </summary>
public class TrackingManager
{
	public enum PurchaseResult
	{
		SUCCEEDED,
		CANCELLED,
		FAILED
	}

	public void OnMissionStarted(int mission)
	{
		Debug.Log("Tracking: MissionStarted mission=" + mission);
	}

	public void OnMissionEnded(int mission, int currentScore, int bestScore, LevelCup currentLevelCup, LevelCup bestLevelCup, int goalNumber, int deadCount, int retryCount)
	{
		Debug.Log("Tracking: MissionEnded mission=" + mission + " score=" + currentScore + " bestScore=" + bestScore
			+ " cup=" + currentLevelCup + " bestCup=" + bestLevelCup + " goals=" + goalNumber + " deaths=" + deadCount + " retries=" + retryCount);
	}

	public void OnIAPSessionStarted(PurchasableItem item)
	{
		Debug.Log("Tracking: IAPSessionStarted item=" + item.Id);
	}

	public void OnIAPSessionEnded(PurchaseResult result, PurchasableItem item, BoostConfig boostConfig)
	{
		string boost = boostConfig == null ? "none" : boostConfig.name + " (id " + boostConfig.idtype + ", price " + boostConfig.price + ", amount " + boostConfig.amountsell + ")";
		Debug.Log("Tracking: IAPSessionEnded result=" + result + " item=" + item.Id + " boost=" + boost);
	}

	public void OnFacebookShared()
	{
		Debug.Log("Tracking: FacebookShared");
	}
}
