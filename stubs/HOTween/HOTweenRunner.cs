// Stand-in for the HOTween plug-in's hidden updater object: advances every tween once a frame.
using UnityEngine;

namespace Holoville.HOTween.Core
{
	internal class HOTweenRunner : MonoBehaviour
	{
		void Update()
		{
			HOTween.Step(Time.deltaTime);
		}
	}
}
