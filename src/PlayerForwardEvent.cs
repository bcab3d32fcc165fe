/*
 * Turns the player's trigger contacts into player actions, choosing the action by the layer of the
 * other collider.
 */
using UnityEngine;

public class PlayerForwardEvent : MonoBehaviour {

	public PlayerController playerController;
	
	void OnTriggerEnter(Collider other){
		if(other.gameObject.layer == LayerMask.NameToLayer("Enemy")) {
			// The EnemyController sits on the parent of the collider, and only a living enemy
			// makes the player fall.
			EnemyController enemyController = other.transform.parent.gameObject.GetComponent<EnemyController>();
			if(enemyController != null && enemyController.isAlive()) {
				playerController.PlayerFall();
			}
		} else if(other.gameObject.layer == LayerMask.NameToLayer("Water")) {
			playerController.PlayerSlide();
		} else if(other.gameObject.layer == LayerMask.NameToLayer("Referee")) {
			RefereeController refereeController = other.gameObject.GetComponent<RefereeController>();
			if(refereeController != null) {
				// The referee and the player are both told about the penalty.
				refereeController.PlayerAmercement();
				playerController.PlayerAmercement();
			}
		} else if(other.gameObject.layer == LayerMask.NameToLayer("Kickline")) {
			playerController.PlayerKicking();
		}
	}
}
