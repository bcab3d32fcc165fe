/*
 * Links a goal object to its goalkeeper and plays the net animation for a shot. Mission load, win
 * or lose, revive and ball-position calls are passed straight on to the goalkeeper controller.
 * MyRayCast turns a screen point into a hit point on the kick-detection collider. SetStatus and
 * SetAnim together play at most one net animation per mission.
 */
using UnityEngine;
using RProject;
using Holoville.HOTween;
public class GoalController : MonoBehaviour {
	public GoalkeeperController goalKeeperController;
	public Collider kickDetectCollider ;
	void Start () {
	
	}
	public ePositionCollider positionGoalDetectBall;
	void Update () {
	}
	public Animation anim;
	public RProject.GoalStatus currentStatus;
	/// <summary>
	/// Casts up to 1000 units from the main camera through the screen point and returns
	/// Vector3.zero when the collider is not hit.
	/// </summary>
	public Vector3 MyRayCast(Vector3 pos)
	{
		RaycastHit hit;
		Ray aray = Camera.main.ScreenPointToRay(pos);
		if(kickDetectCollider.Raycast(aray, out hit, 1000))
		{ 
			return hit.point;
		}
		return Vector3.zero; 
	}

	public void LoadNewMission()
	{
		goalKeeperController.LoadNewMission();
		// Going back to None is what lets SetStatus accept a new status for the next shot.
		currentStatus = GoalStatus.None; 
	}
	public void PlayerWinOrLose(bool isWin)
	{
		goalKeeperController.PlayerWinOrLose(isWin);
	}
	public void PlayerRevive()
	{
		goalKeeperController.PlayerRevive();
	}
	public void SetPositionBallDetected(Vector3 des  )
	{
		
		goalKeeperController.SetPositionBallDetected( des);
	}
	public void SetStatus(GoalStatus status)
	{
		// A status is taken only while the goal is None, and SetAnim then moves it to Done, so
		// later calls are ignored until LoadNewMission.
		if(currentStatus == GoalStatus.None)
		{
			 currentStatus = status;
			SetAnim();
		}
	}
	public void SetAnim()
	{
		switch(currentStatus)
		{
		case GoalStatus.None:
			break;
		case GoalStatus.NetLeft:
			anim.Play("khung thanh_trai_01");
			currentStatus  = GoalStatus.Done;
			break;
		case GoalStatus.NetRight:
			anim.Play("khung thanh_phai_01");
			currentStatus  = GoalStatus.Done;
			break;
		case GoalStatus.NetCenter:
			anim.Play("khung thanh_giua_01");
			currentStatus  = GoalStatus.Done;
			break;
		default:
			break;
		}
	}
}
