// Helper of the plug-in stand-ins: the listeners of a static event whose component is still alive.
using System;
using System.Collections.Generic;

internal static class LiveHandlers
{
	// Components subscribe to the plug-ins' static events for good; one that has been destroyed
	// (equal to null, as the engine treats it) is not called any more.
	public static List<T> Of<T>(T handlers) where T : Delegate
	{
		List<T> live = new List<T>();
		if (handlers != null)
		{
			foreach (Delegate d in handlers.GetInvocationList())
			{
				UnityEngine.Object owner = d.Target as UnityEngine.Object;
				if (ReferenceEquals(owner, null) || owner != null)
				{
					live.Add((T)d);
				}
			}
		}
		return live;
	}
}
