using UnityEngine;

public class ProcessPlay : MonoBehaviour {

	public StadiumManager stadiumManager;
	public EnemyManager enemyManager;
	public PlayerMain player;

	private void Start() {
		stadiumManager.Init();
		enemyManager.Init();
		player.Init();
		player.PlayAnimRun();
	} 
    
	private void Update () {
		if(Input.GetKeyDown(KeyCode.LeftArrow)) {
			MoveToLeft();
		}
		if(Input.GetKeyDown(KeyCode.RightArrow)) {
			MoveToRight();
		}
	}

	private void MoveToLeft() {
		// Bounds are checked against targetLane, the lane the player is heading to.
		if(player.targetLane > stadiumManager.minLane ) {
			// set player status to move left
			player.MoveToLeft();
		}
	}
	private void MoveToRight() {
		// maxLane is treated as exclusive, so the last lane index is maxLane - 1.
		if(player.targetLane < stadiumManager.maxLane - 1) {
			// set player status to move right
			player.MoveToRight();
		}
	}
}
