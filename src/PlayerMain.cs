/*
 * Moves a player between stadium lanes with a fixed sideways speed and plays run or lane-change
 * clips. MoveToLeft and MoveToRight shift targetLane without any bounds check. Update then moves
 * the player until it reaches that lane's x, snaps onto it, and switches back to running once the
 * current clip has finished.
 */
using UnityEngine;

public class PlayerMain : PlayerBase {

	public StadiumManager stadium;
	public float moveLeftRightTime;// time to move from left to right
	public float animBlendTime ;
	// Current State
	public PlayerStatus currentStatus;
	public int targetLane;

	private float moveSpeed;
	private Animation anim;

	public void Init() {
		currentLane = 1;
		targetLane = currentLane;
		// calculate speed of move left or right 
		// - speed = distance / time
		moveSpeed = stadium.laneSpace /moveLeftRightTime;
	}

    private void Start() {
        anim = gameObject.GetComponent<Animation>();
    }

	private void Update() {
		if(currentStatus == PlayerStatus.MovingLeft ) {
			this.gameObject.transform.Translate( (-moveSpeed)*Time.deltaTime, 0, 0);
		} else if(currentStatus == PlayerStatus.MovingRight ) {
			Debug.Log("Update.PlayerStatus.MovingRight) MS = " + moveSpeed.ToString());
			this.gameObject.transform.Translate( moveSpeed*Time.deltaTime, 0, 0);
		}
		// targetLane is used as an index into stadium.listLane, so it must stay within that list.
		float targetPos = stadium.listLane[targetLane].pos;

		// Reaching or passing the target snaps the player onto it and commits currentLane.
		if ( (currentStatus == PlayerStatus.MovingLeft && this.gameObject.transform.position.x <= targetPos ) 
		    || (currentStatus == PlayerStatus.MovingRight && this.gameObject.transform.position.x >= targetPos ) ) {
			Debug.Log("MovedToTarget"); 
			currentStatus = PlayerStatus.MovedToTarget;
			PositionTo(targetPos);
			currentLane = targetLane;
		} 

		if(IsMoveDone()) {
			ProcessMoveDone();
		}
	}

	public bool IsMoveDone() {
		// Run starts only after the lane-change clip has stopped playing.
		return currentStatus == PlayerStatus.MovedToTarget && !anim.isPlaying;
	}

	private void ProcessMoveDone() {
		// Change Anim to Run
		ChangeToRun();
	}

	private void PositionTo(float pos) {
		Vector3 newPos = new Vector3(pos,this.gameObject.transform.position.y,this.gameObject.transform.position.z);
		this.gameObject.transform.position = newPos;
	}

	public void PlayAnimRun() {
		PlayAnim("Player_Chay_01");
	}

	public void PlayAnimLeft() {
		PlayAnim("Player_QuaTrai_01");
	}

	public void PlayAnimRight() {
		PlayAnim("Player_QuaPhai_01");
	}

	private void PlayAnim(string name) {
		anim.Play(name);
	}

	public void MoveToLeft() {
		PlayAnimLeft();
		currentStatus = PlayerStatus.MovingLeft;
		// Calling this during a move shifts the target one lane further.
		targetLane--;
	}

	public void MoveToRight() {
		// Play Anim Run to right
		PlayAnimRight();
		currentStatus = PlayerStatus.MovingRight;
		targetLane++;
	}

	public void ChangeToRun() {
		PlayAnimRun();
		currentStatus = PlayerStatus.Running;
	}
}
