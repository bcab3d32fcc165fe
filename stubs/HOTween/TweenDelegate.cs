// Stand-in for the HOTween plug-in's TweenDelegate: the callback types of a tween.
namespace Holoville.HOTween.Core
{
	public class TweenDelegate
	{
		public delegate void TweenCallback();
	}
}
