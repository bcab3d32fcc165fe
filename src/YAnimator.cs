/*
 * Bobs the object vertically about its Start position as sin(passedTime) times yOffset, with
 * passedTime growing at speed radians per second.
 */
using UnityEngine;

public class YAnimator : MonoBehaviour {
	public float passedTime = 0f;
	public float yOffset = 0f;
	public float speed;
	
	private Vector3 normalPosition;
	
	void Start () {
		normalPosition = transform.position;
	}
	
	// Update is called once per frame
	void Update () {
		passedTime+=Time.deltaTime*speed;
		
		transform.position = normalPosition+Vector3.up*yOffset*Mathf.Sin(passedTime);
	}
}
