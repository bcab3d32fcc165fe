using UnityEngine;

/// <summary>
/// Derives from CharacterController, so each enemy is a Unity component carrying a collision
/// capsule.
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
