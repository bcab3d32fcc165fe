/*
 * Any collider entering this trigger reports a goal through the main character controller's
 * GoalGoalGoal.
 */
using UnityEngine;

public class InsideGoalController : MonoBehaviour {

	public GoalController goalController;
	
	void OnTriggerEnter(Collider other){
		RProject.SingletonMono<GameManager>.instance.mainCharacterController.GoalGoalGoal ();
	}
}
