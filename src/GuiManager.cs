/*
 * Singleton that owns the NGUI root and opens each menu panel on demand. Every Show method follows
 * one pattern: on first use it loads the panel prefab through InstanGui and caches the controller
 * found in the new object's children. It then passes the caller's status to that controller's
 * ShowMe. If loading fails or the controller is missing, it logs an error and returns; the cache
 * stays empty, so the next call tries again. Start derives manualWidth from manualHeight, and
 * MainUIController uses manualHeight to map screen positions.
 */
using UnityEngine;
using RProject;

public class GuiManager : SingletonMono<GuiManager>
{
	public Camera uICamera;
	public MainUIController mainUIController;
	
	private ResultViewController resultViewController;
	private SettingController settingController;
	private PauseController pauseController;
	private ScoreTableController scoreTableController;
	private MenuController menuController;
	private BoostViewController boostViewController;
	
	public float manualHeight;
	public float manualWidth;
	
	void Start()
	{
		manualHeight = this.gameObject.GetComponent<UIRoot>().manualHeight;
		
		// Width for a 320:480 aspect, e.g. a manual height of 960 gives 640.
		manualWidth = manualHeight*320f/480f;
		Debug.Log(manualHeight + " - " +manualWidth);
	}
	
	#region outsite
	
	public void ShowResult(GameStatus parentStt)
	{
		// Unity's overloaded null check is also true once the cached panel has been destroyed, so
		// a panel that destroyed itself is loaded again here.
		if (resultViewController == null)
		{
			GameObject go = InstanGui("Prefabs/Gui/Result");
			if (go != null)
			{
				// The controller may sit on any child of the prefab's root, not only the root
				// itself.
				resultViewController = go.GetComponentInChildren<ResultViewController>();
				if (resultViewController == null)
				{
					Debug.LogError("Can't instantiate gui ResultViewController.");
					return;
				}
			}
			else
			{
				Debug.LogError("Can't instantiate gui ResultViewController.");
				return;
			}
		}
		resultViewController.ShowMe(parentStt);
	}
	
	public void ShowMainMenu(GameStatus parentStt)
	{
		if (menuController == null)
		{
			GameObject go = InstanGui("Prefabs/Gui/Menu");
			if (go != null)
			{
				menuController = go.GetComponentInChildren<MenuController>();
				if (menuController == null)
				{
					Debug.LogError("Can't instantiate gui menuController.");
					return;
				}
			}
			else
			{
				Debug.LogError("Can't instantiate gui menuController.");
				return;
			}
		}
		menuController.ShowMe(parentStt);
	}
	
	public void ShowSetting(GameStatus parentStt)
	{
		if (settingController == null)
		{
			GameObject go = InstanGui("Prefabs/Gui/Setting");
			if (go != null)
			{
				settingController = go.GetComponentInChildren<SettingController>();
				if (settingController == null)
				{
					Debug.LogError("Can't instantiate gui settingController.");
					return;
				}
			}
			else
			{
				Debug.LogError("Can't instantiate gui settingController.");
				return;
			}
		}
		settingController.ShowMe(parentStt);
	}
	
	public void ShowScoreTable(GameStatus parentStt)
	{
		if (scoreTableController == null)
		{
			GameObject go = InstanGui("Prefabs/Gui/ScoreTable");
			if (go != null)
			{
				scoreTableController = go.GetComponentInChildren<ScoreTableController>();
				if (scoreTableController == null)
				{
					Debug.LogError("Can't instantiate gui ScoreTableController.");
					return;
				}
			}
			else
			{
				Debug.LogError("Can't instantiate gui ScoreTableController.");
				return;
			}
		}
		scoreTableController.ShowMe(parentStt);
	}
	
	public void ShowPause(GameStatus parentStt)
	{
		if (pauseController == null)
		{
			GameObject go = InstanGui("Prefabs/Gui/Pause");
			if (go != null)
			{
				pauseController = go.GetComponentInChildren<PauseController>();
				if (pauseController == null)
				{
					Debug.LogError("Can't instantiate gui pauseController.");
					return;
				}
			}
			else
			{
				Debug.LogError("Can't instantiate gui pauseController.");
				return;
			}
		}
		pauseController.ShowMe(parentStt);
	}
	
	public void ShowBoost(GameStatus parentStt)
	{
		if (boostViewController == null)
		{
			// Paths are relative to a Resources folder; this one differs in style from the other
			// panels' names and must match the asset exactly.
			GameObject go = InstanGui("Prefabs/Gui/BoostViewController");
			if (go != null)
			{
				boostViewController = go.GetComponentInChildren<BoostViewController>();
				if (boostViewController == null)
				{
					Debug.LogError("Can't instantiate gui boostViewController.");
					return;
				}
			}
			else
			{
				Debug.LogError("Can't instantiate gui boostViewController.");
				return;
			}
		}
		boostViewController.ShowMe(parentStt);
	}
	
	#endregion outsite
	
	private GameObject InstanGui(string path)
	{
		// Returns null when nothing is found at path or when the loaded asset is not a GameObject.
		Object ob = Resources.Load(path);
		if (ob != null)
		{
			GameObject go =  Instantiate(ob) as GameObject;
			if (go != null)
			{
				// Parenting under this object places the new panel inside this NGUI root's
				// hierarchy.
				go.transform.parent = this.gameObject.transform;
				return go;
			}
		}
		return null;
	}
}
