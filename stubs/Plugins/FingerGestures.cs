// Stand-in for the FingerGestures plug-in: the finger events the game listens to; the host raises them.
using UnityEngine;

public static class FingerGestures
{
	public delegate void FingerDownEventHandler(int fingerIndex, Vector2 fingerPos);
	public delegate void FingerDragBeginEventHandler(int fingerIndex, Vector2 fingerPos, Vector2 startPos);
	public delegate void FingerDragMoveEventHandler(int fingerIndex, Vector2 fingerPos, Vector2 delta);
	public delegate void FingerDragEndEventHandler(int fingerIndex, Vector2 fingerPos);

	public static event FingerDownEventHandler OnFingerDown;
	public static event FingerDragBeginEventHandler OnFingerDragBegin;
	public static event FingerDragMoveEventHandler OnFingerDragMove;
	public static event FingerDragEndEventHandler OnFingerDragEnd;

	/// <summary>Host entry point: a finger touches the screen at pos.</summary>
	public static void RaiseFingerDown(int finger, Vector2 pos)
	{
		foreach (FingerDownEventHandler handler in LiveHandlers.Of(OnFingerDown))
		{
			handler(finger, pos);
		}
	}

	/// <summary>Host entry point: a drag that started at startPos begins, the finger now at pos.</summary>
	public static void RaiseDragBegin(int finger, Vector2 pos, Vector2 startPos)
	{
		foreach (FingerDragBeginEventHandler handler in LiveHandlers.Of(OnFingerDragBegin))
		{
			handler(finger, pos, startPos);
		}
	}

	/// <summary>Host entry point: the dragging finger moved by delta to pos.</summary>
	public static void RaiseDragMove(int finger, Vector2 pos, Vector2 delta)
	{
		foreach (FingerDragMoveEventHandler handler in LiveHandlers.Of(OnFingerDragMove))
		{
			handler(finger, pos, delta);
		}
	}

	/// <summary>Host entry point: the dragging finger is lifted at pos.</summary>
	public static void RaiseDragEnd(int finger, Vector2 pos)
	{
		foreach (FingerDragEndEventHandler handler in LiveHandlers.Of(OnFingerDragEnd))
		{
			handler(finger, pos);
		}
	}
}
