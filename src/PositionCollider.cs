using UnityEngine;

/// <summary>
/// Labels this object with an ePositionCollider value and has no behaviour of its own.
/// </summary>
public class PositionCollider : MonoBehaviour {
	public RProject.ePositionCollider positionCollider;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
