using UnityEngine;

/// <summary>
/// Adds no behaviour of its own; its empty Start and Update hide the base ones.
/// </summary>
public class EnemyBasic : EnemyBase
{
	// Use this for initialization
	void Start ()
	{
	}
	
	// Update is called once per frame
	void Update ()
	{
	
	}
}
