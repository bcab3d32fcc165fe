// Stand-in for NGUI's UISlider: holds the slider's value (0..1).
using UnityEngine;

public class UISlider : MonoBehaviour
{
	public float sliderValue = 1f;
}
