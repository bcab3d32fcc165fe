// Stand-in for NGUI's TweenAlpha: tweens the alpha of the UIWidget on its object.
using UnityEngine;

public class TweenAlpha : UITweener
{
	public float from = 1f;
	public float to = 1f;

	protected override void Sample(float factor)
	{
		UIWidget widget = GetComponent<UIWidget>();
		if (widget != null)
		{
			Color c = widget.color;
			c.a = Mathf.Lerp(from, to, factor);
			widget.color = c;
		}
	}
}
