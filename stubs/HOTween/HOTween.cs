// Stand-in for the HOTween plug-in's HOTween class: starts tweens and advances them every frame.
using System.Collections.Generic;
using UnityEngine;
using Holoville.HOTween.Core;

namespace Holoville.HOTween
{
	public static class HOTween
	{
		private static HOTweenRunner runner;
		private static readonly List<Tweener> tweens = new List<Tweener>();

		/// <summary>
		/// Tweens the fields or properties named in p of target to their given values in duration
		/// seconds, starting from their values when the tween first updates.
		/// </summary>
		public static Tweener To(object target, float duration, TweenParms p)
		{
			if (runner == null)
			{
				// The runner goes away only with the whole scene, and with it the targets of the
				// tweens it drove.
				tweens.Clear();
				runner = new GameObject("HOTween").AddComponent<HOTweenRunner>();
			}
			Tweener tweener = new Tweener(target, duration, p);
			tweens.Add(tweener);
			return tweener;
		}

		internal static void Step(float deltaTime)
		{
			foreach (Tweener tweener in tweens.ToArray())
			{
				if (!tweener.killed)
				{
					tweener.Advance(deltaTime);
				}
			}
			tweens.RemoveAll(t => t.killed);
		}
	}
}
