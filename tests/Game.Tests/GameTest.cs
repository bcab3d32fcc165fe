using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts from an empty engine, its own saved progress and freshly loaded tables, and drives
/// the game through the host's commands.
/// </summary>
public abstract class GameTest : IDisposable
{
	readonly string prefs = Path.Combine(Path.GetTempPath(), "prefs-" + Guid.NewGuid().ToString("N") + ".txt");

	protected GameTest()
	{
		Engine.Reset();
		PlayerPrefs.path = prefs;
		ConfigManager.instance.UnLoad();
		typeof(PlayGameServices).GetField("signedIn", System.Reflection.BindingFlags.Static | System.Reflection.BindingFlags.NonPublic).SetValue(null, false);
		typeof(FB).GetProperty("IsLoggedIn").SetValue(null, false);
	}

	public void Dispose()
	{
		Engine.Reset();
		File.Delete(prefs);
	}

	protected void StartGame(int seed)
	{
		UnityEngine.Random.InitState(seed);
		Start.GameStart.Load();
	}

	protected static void Run(params string[] commands)
	{
		foreach (string command in commands)
		{
			Program.Execute(command);
		}
	}

	/// <summary>
	/// One of the host's example scripts (examples/Play/scripts), a command a line.
	/// </summary>
	protected static string[] Script(string name)
	{
		return File.ReadAllLines(Path.Combine(AppContext.BaseDirectory, "scripts", name + ".txt"));
	}

	/// <summary>
	/// Saved progress with the tutorial done, as after a first match.
	/// </summary>
	protected static void TutorialDone()
	{
		PlayerPrefs.SetInt("isTutorialDone", 1);
	}

	/// <summary>
	/// The active widget whose path ends with the one given, or null.
	/// </summary>
	protected static T Widget<T>(string path) where T : UIWidget
	{
		foreach (T widget in UnityEngine.Object.FindObjectsOfType<T>())
		{
			if (Program.Path(widget.transform).EndsWith(path))
			{
				return widget;
			}
		}
		return null;
	}

	protected static string Label(string path)
	{
		UILabel label = Widget<UILabel>(path);
		return label == null ? null : label.text;
	}
}
