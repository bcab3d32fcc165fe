// Stand-in for NGUI's UIWidget: the base of the drawn UI elements; only its tint is kept, nothing is drawn.
using UnityEngine;

public class UIWidget : MonoBehaviour
{
	public Color color = Color.white;
}
