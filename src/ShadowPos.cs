/*
 * Keeps a shadow under moveObj at Ground height and shrinks its x and z scale as the object rises.
 * For example, with StartScale 1 and a height of 0.5, the scale is 0.5.
 */
using UnityEngine;

public class ShadowPos : MonoBehaviour {

	public GameObject moveObj;
	public GameObject ShadowObj;
	private float limitTime;
	private Vector3 tempPos;
	private Vector3 tempScale;
	public float Ground = 0.1f;
	public float StartScale = 1f;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		tempPos.x = moveObj.transform.position.x;
		tempPos.y = Ground;
		tempPos.z = moveObj.transform.position.z;
		ShadowObj.transform.position = tempPos;

			tempScale.x = StartScale * ( 1f - moveObj.transform.position.y);
			tempScale.y = moveObj.transform.localScale.y;
			tempScale.z = StartScale * ( 1f - moveObj.transform.position.y);
			ShadowObj.transform.localScale = tempScale;
			limitTime = 0;

	}
}
