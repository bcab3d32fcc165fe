// Stand-in for NGUI's UICamera: the UI camera's touch handling; the host feeds it taps and drags.
using UnityEngine;

public class UICamera : MonoBehaviour
{
	/// <summary>The UI object under the finger, or null.</summary>
	public static GameObject hoveredObject;
	/// <summary>The button clicked last.</summary>
	public static GameObject selectedObject;

	/// <summary>
	/// Host entry point: a click on the button sends it "OnClick".
	/// </summary>
	public static void HostClick(GameObject button)
	{
		selectedObject = button;
		button.SendMessage("OnClick", null, SendMessageOptions.DontRequireReceiver);
	}

	/// <summary>
	/// Host entry point: a finger goes down at the screen point; the nearest object hit by a ray
	/// through the first enabled UI camera becomes the hovered object (null when nothing is hit).
	/// </summary>
	public static GameObject HostPress(Vector2 screenPos)
	{
		hoveredObject = null;
		foreach (UICamera uiCamera in Object.FindObjectsOfType<UICamera>())
		{
			if (!uiCamera.enabled)
			{
				continue;
			}
			Camera cam = uiCamera.GetComponent<Camera>();
			Ray ray = cam.ScreenPointToRay(new Vector3(screenPos.x, screenPos.y, 0f));
			RaycastHit hit;
			// The ray reaches as far as the camera sees, from its near to its far plane.
			if (Physics.Raycast(ray, out hit, cam.farClipPlane - cam.nearClipPlane))
			{
				hoveredObject = hit.collider.gameObject;
			}
			break;
		}
		return hoveredObject;
	}

	/// <summary>
	/// Host entry point: the finger moved by delta; the hovered object gets "OnDrag(delta)".
	/// </summary>
	public static void HostDrag(Vector2 delta)
	{
		if (hoveredObject != null)
		{
			hoveredObject.SendMessage("OnDrag", delta, SendMessageOptions.DontRequireReceiver);
		}
	}

	/// <summary>
	/// Host entry point: the finger is lifted.
	/// </summary>
	public static void HostRelease()
	{
		hoveredObject = null;
	}
}
