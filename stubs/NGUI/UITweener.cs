// Stand-in for NGUI's UITweener: the base of the UI tweens; plays its factor 0..1 (or back) over duration seconds.
using UnityEngine;

public abstract class UITweener : MonoBehaviour
{
	public float duration = 1f;
	public int tweenGroup = 0;

	private float factor;
	private bool forward = true;
	private bool playing;

	public void Play()
	{
		Play(true);
	}

	public void Play(bool forward)
	{
		this.forward = forward;
		playing = true;
		enabled = true;
	}

	/// <summary>
	/// Rewinds to the start of the current direction (0 forward, 1 backward) and shows it.
	/// </summary>
	public void ResetToBeginning()
	{
		factor = forward ? 0f : 1f;
		Sample(factor);
	}

	protected void Update()
	{
		if (!playing)
		{
			return;
		}
		float step = duration > 0f ? Time.deltaTime / duration : 1f;
		factor += forward ? step : -step;
		if (factor >= 1f || factor <= 0f)
		{
			factor = Mathf.Clamp01(factor);
			playing = false;
		}
		Sample(factor);
	}

	/// <summary>
	/// Applies the tweened value at factor (0 is from, 1 is to).
	/// </summary>
	protected abstract void Sample(float factor);
}
