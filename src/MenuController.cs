/*
 * Shows the player's best score with the cup icon for that score, and turns menu button clicks
 * into GameManager calls. Start loads the config if needed, fills the labels, then subscribes to
 * status changes. When the status leaves Menu, the handler unsubscribes and destroys this object,
 * so each menu instance lives for one visit to the menu.
 */
using RProject;

public class MenuController : UnityEngine.MonoBehaviour
{
	public UILabel					lbBest;
	public UISprite					spIconCup;

	#region Unity
	void Start ()
	{
		if(ConfigManager.instance.configLevelCup == null)
		{
			ConfigManager.instance.Init();
		}
		lbBest.text = GameManager.instance.userData.bestScore.ToString();
		spIconCup.spriteName = ConfigManager.instance.configLevelCup.GetIconCup(GameManager.instance.userData.bestScore);
		spIconCup.MakePixelPerfect();
		GameManager.instance.StatusChange += OnSttGameChange;
	}
	#endregion

	void OnSttGameChange ()
	{
		if(GameManager.instance.currentStatus != GameStatus.Menu)
		{
			// Unsubscribing before the destroy keeps GameManager from invoking a handler on a
			// destroyed component later.
			GameManager.instance.StatusChange -= OnSttGameChange;
			if(gameObject != null)
			{
				UnityEngine.GameObject.DestroyImmediate(gameObject);
			}
		}
	}

	#region Clicking
	void AchiClick ()
	{
		UnityEngine.Debug.Log("AchiClick");
		GameManager.instance.ShowAchievements();
	}

	void SettingClick ()
	{
		UnityEngine.Debug.Log("SettingClick");
		GameManager.instance.SetStatus(GameStatus.Setting);
		GameManager.instance.SetAllStatus(AllStatus.ButtonSetting);
	}

	void ScoreClick ()
	{
		UnityEngine.Debug.Log("ScoreClick");
		GameManager.instance.ShowLeaderBoard();
	}

	void PlayClick ()
	{
		GameManager.instance.SetStatus(GameStatus.BoostShop);
	}
	#endregion

	public void ShowMe (GameStatus parentStt)
	{
		// The banner is hidden only when one exists.
		if(RSystem.instance.admobManager.isHasBanner())
		{
			RSystem.instance.admobManager.HideBanner();
		}
	}
}
