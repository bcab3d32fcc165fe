// Stand-in for the HOTween plug-in's EaseType: the easing curves a tween can use.
namespace Holoville.HOTween
{
	public enum EaseType
	{
		EaseOutQuad,
		EaseInOutQuad
	}
}
