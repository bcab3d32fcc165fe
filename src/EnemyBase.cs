using UnityEngine;

/// <summary>
/// Derives from this project's CharacterController, the base of the moving characters, not the
/// engine's collision capsule of the same name.
/// </summary>
public class EnemyBase : CharacterController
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
