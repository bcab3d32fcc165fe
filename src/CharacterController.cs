/*
 * Base class for characters: holds speed, lane-change speed and current lane, and declares empty
 * virtual hooks for setup, pause, resume and warnings.
 */
using UnityEngine;

public class CharacterController : MonoBehaviour
{
	public float speed;
	public float speedChangeLane;
	public int currentLane;

	public virtual void Init(float speed, float rangeAttack, float rangeSlide, float speedSlide, float alphaZSlide){}
	public virtual void Pause(){}
	public virtual void Resume(){}
	public virtual void SetWarningObject(){}
	public virtual void DespawnWarning(){}
}
