/*
 * Routes the forward collider's collisions by the other object's layer into ball and game state:
 * enemies stop the shot, ground starts the roll timer, the goalkeeper and the outside-goal frame
 * and net parts set a game-wide status, and the Enroll layer ends the shot as a loss.
 */
using UnityEngine;
using RProject;

public class BallForwardEvent : MonoBehaviour
{
	public BallController ballController;
	void OnCollisionEnter (Collision other)
	{
		if (other.gameObject.layer == LayerMask.NameToLayer ("Enemy")) {
			// Enemy colliders reach their EnemyController through the joint's connected body; only
			// a living enemy hit while the ball is still on its route counts.
			CharacterJoint joint = other.gameObject.GetComponent<CharacterJoint> ();
			if (joint != null) {
				EnemyController enemy = joint.connectedBody.GetComponent<EnemyController> ();
				if (enemy != null) {
					if (enemy.isAlive () && this.ballController.currentStatus == BallStatus.MoveRoute) {
						this.ballController.EnterEnemy (enemy);
					}
					
				}
			}
		} else if (other.gameObject.layer == LayerMask.NameToLayer ("Ground")) {
			this.ballController.MoveOnGround ();
		} else if (other.gameObject.layer == LayerMask.NameToLayer ("GoalKeeper")) {
			if (GameManager.instance.currentStatus != GameStatus.FinishStep) {
				GameManager.instance.SetAllStatus (AllStatus.BallBumpGoalKeeper);
			}
		} else if (other.gameObject.layer == LayerMask.NameToLayer ("Enroll")) {
			this.ballController.LoseLoseLose ();
		} else if (other.gameObject.layer == LayerMask.NameToLayer ("OutsideGoal")) {
			// The tag tells frame from net; net hits also tell the goal controller which side was
			// struck.
			switch (other.gameObject.tag) {
			case "FrameSide":
				GameManager.instance.SetAllStatus (AllStatus.BallFrameSide);
				break;
			case "FrameBar":
				GameManager.instance.SetAllStatus (AllStatus.BallFrameBar);
				break;
			case "Left":
				GameManager.instance.SetAllStatus (AllStatus.BallNetLeft);
				GameManager.instance.teamBController.goalController.SetStatus (GoalStatus.NetLeft);
				break;
			case "Right":
				GameManager.instance.SetAllStatus (AllStatus.BallNetRight);
				GameManager.instance.teamBController.goalController.SetStatus (GoalStatus.NetRight);
				break;
			case "Center":
				GameManager.instance.SetAllStatus (AllStatus.BallNetCenter);
				GameManager.instance.teamBController.goalController.SetStatus (GoalStatus.NetCenter);
				break;
			}
		}
	}
}
