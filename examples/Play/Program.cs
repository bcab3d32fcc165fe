// The host: does the engine's part for the game's code. It loads a start, then runs the frame loop on
// the commands read from standard input, one a line, until the input ends or the game quits.
using System;
using System.Collections.Generic;
using System.Globalization;
using UnityEngine;

public static class Program
{
	public static int Main(string[] args)
	{
		string start = "game";
		for (int i = 0; i < args.Length; i++)
		{
			if (args[i] == "--seed" && i + 1 < args.Length)
			{
				UnityEngine.Random.InitState(int.Parse(args[++i]));
			}
			else
			{
				start = args[i];
			}
		}
		if (start == "prototype")
		{
			Start.PrototypeStart.Load();
		}
		else if (start == "game")
		{
			Start.GameStart.Load();
		}
		else
		{
			Console.Error.WriteLine("usage: Play [game|prototype] [--seed N]");
			return 2;
		}
		string line;
		while (!Engine.quit && (line = Console.ReadLine()) != null)
		{
			try
			{
				Execute(line);
			}
			catch (Exception e)
			{
				Console.WriteLine("error: " + e);
			}
		}
		return 0;
	}

	/// <summary>
	/// Runs one command line; '#' starts a comment.
	/// </summary>
	public static void Execute(string line)
	{
		int comment = line.IndexOf('#');
		string[] words = (comment < 0 ? line : line.Substring(0, comment)).Split(new char[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
		if (words.Length == 0)
		{
			return;
		}
		switch (words[0])
		{
		case "frames":
			for (int n = int.Parse(words[1]); n > 0 && !Engine.quit; n--)
			{
				Engine.Frame();
			}
			break;
		case "key":
			Engine.PressKey((KeyCode)Enum.Parse(typeof(KeyCode), words[1]));
			break;
		case "click":
			Click(words[1]);
			break;
		case "tap":
			Vector2 point = Point(words, 1);
			UICamera.HostPress(point);
			FingerGestures.RaiseFingerDown(0, point);
			UICamera.HostRelease();
			break;
		case "drag":
			List<Vector2> points = new List<Vector2>();
			for (int i = 1; i + 1 < words.Length; i += 2)
			{
				points.Add(Point(words, i));
			}
			Drag(points);
			break;
		case "offline":
			Application.internetReachability = NetworkReachability.NotReachable;
			break;
		case "online":
			Application.internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
			break;
		case "screen":
			PrintScreen();
			break;
		default:
			Console.WriteLine("unknown command: " + words[0]);
			break;
		}
	}

	static Vector2 Point(string[] words, int index)
	{
		return new Vector2(float.Parse(words[index], CultureInfo.InvariantCulture), float.Parse(words[index + 1], CultureInfo.InvariantCulture));
	}

	/// <summary>
	/// A tap on the active button whose path ends with the name given; of several, the newest, which
	/// the screen shows on top.
	/// </summary>
	static void Click(string name)
	{
		List<GameObject> found = new List<GameObject>();
		foreach (UIButtonMessage button in UnityEngine.Object.FindObjectsOfType<UIButtonMessage>())
		{
			string path = Path(button.transform);
			if (path == name || path.EndsWith("/" + name))
			{
				found.Add(button.gameObject);
			}
		}
		if (found.Count == 0)
		{
			Console.WriteLine("no active button " + name);
			return;
		}
		UICamera.HostClick(found[found.Count - 1]);
	}

	/// <summary>
	/// A finger drag through the points, ten steps a leg: the UI under the finger gets OnDrag, and the
	/// gestures get the drag's begin, moves and end.
	/// </summary>
	static void Drag(List<Vector2> points)
	{
		Vector2 last = points[0];
		UICamera.HostPress(last);
		FingerGestures.RaiseDragBegin(0, last, last);
		for (int leg = 1; leg < points.Count; leg++)
		{
			Vector2 from = points[leg - 1];
			for (int i = 1; i <= 10; i++)
			{
				Vector2 point = Vector2.Lerp(from, points[leg], i / 10f);
				FingerGestures.RaiseDragMove(0, point, point - last);
				UICamera.HostDrag(point - last);
				last = point;
			}
		}
		FingerGestures.RaiseDragEnd(0, last);
		UICamera.HostRelease();
	}

	/// <summary>
	/// Widgets scaled to nothing are hidden, as the screens hide them.
	/// </summary>
	static void PrintScreen()
	{
		foreach (UILabel label in UnityEngine.Object.FindObjectsOfType<UILabel>())
		{
			if (label.transform.lossyScale.x == 0f)
			{
				continue;
			}
			Console.WriteLine("label  " + Path(label.transform) + ": " + label.text);
		}
		Camera uiCamera = null;
		UICamera ui = UnityEngine.Object.FindObjectOfType<UICamera>();
		if (ui != null)
		{
			uiCamera = ui.GetComponent<Camera>();
		}
		foreach (UISprite sprite in UnityEngine.Object.FindObjectsOfType<UISprite>())
		{
			if (sprite.transform.lossyScale.x == 0f)
			{
				continue;
			}
			string at = string.Empty;
			if (uiCamera != null)
			{
				Vector3 point = uiCamera.WorldToScreenPoint(sprite.transform.position);
				at = string.Format(CultureInfo.InvariantCulture, " at {0:0} {1:0}", point.x, point.y);
			}
			Console.WriteLine(string.Format(CultureInfo.InvariantCulture, "sprite {0}: {1} fill {2:0.##}{3}", Path(sprite.transform), sprite.spriteName, sprite.fillAmount, at));
		}
		if (RProject.SingletonMono<GameManager>.IsInstanceValid())
		{
			Console.WriteLine("status " + GameManager.instance.currentStatus);
		}
		PlayerMain runner = UnityEngine.Object.FindObjectOfType<PlayerMain>();
		if (runner != null)
		{
			Console.WriteLine(string.Format(CultureInfo.InvariantCulture, "runner lane {0} at x {1:0.##}", runner.currentLane, runner.transform.position.x));
		}
		foreach (EnemyBasic enemy in UnityEngine.Object.FindObjectsOfType<EnemyBasic>())
		{
			Console.WriteLine(string.Format(CultureInfo.InvariantCulture, "enemy at x {0:0.##} z {1:0.#}", enemy.transform.position.x, enemy.transform.position.z));
		}
	}

	public static string Path(Transform transform)
	{
		string path = transform.name;
		for (Transform parent = transform.parent; parent != null; parent = parent.parent)
		{
			path = parent.name + "/" + path;
		}
		return path;
	}
}
