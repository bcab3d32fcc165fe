/*
 * Places a UI warning icon over a world position. The position is projected to the screen with the
 * game camera, converted back to world space with the UI camera, and z is set to 0. The icon can
 * also be shown, hidden and tinted.
 */
using UnityEngine;

public class WarningObjectController : MonoBehaviour {
	public UISprite spIcon;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void EnableWarningObject(bool value)
	{
		gameObject.SetActiveRecursively(value);
	}
	public void UpdatePosition(Vector3 position)
	{  
		Vector3 newPos = SingletonMono<GameManager>.instance.mainCharacterController.cameraController._camera.gameObject.camera.WorldToScreenPoint(position);
		newPos = SingletonMono<GuiManager>.instance.uICamera.camera.ScreenToWorldPoint(newPos);
		newPos.z =0;
		transform.position = newPos; 
	}

	public void SetColor(Color color)
	{
		spIcon.color = color;
	}
}
