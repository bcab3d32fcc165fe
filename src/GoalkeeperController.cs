/*
 * Drives the goalkeeper as a status machine: each frame Update moves it according to currentStatus
 * and then checks whether the ball has passed it to rate the goal. SetPositionBallDetected turns a
 * target point into one of nine claw statuses and sets the x the keeper slides to, while Moving
 * and StopMoving switch between pacing and standing. Every status change goes through SetStatus,
 * which reports the matching AllStatus to GameManager and then has SetAnim play the clip. Pause
 * stores the status in beforStop so Resume can restore it.
 */
using UnityEngine;
using RProject;

public class GoalkeeperController : CharacterController
{
	public GoalController goalController;
	public Animation anim;
	public DetectBallController detectBallController;

	/// <summary>
	/// Drives both the per-frame movement in UpdateStatus and the clip chosen in SetAnim; change it
	/// through SetStatus so GameManager and the animation follow.
	/// </summary>
	public GoalKeeperStatus currentStatus;

	/// <summary>
	/// Captured in Start and written back by PlayerRevive, so the keeper returns to its starting
	/// pose after a mission reload.
	/// </summary>
	Vector3 lastLocalScale;
	Vector3 lastLocalPosition;

	public float distanceJump;
	public float speedJump;
	/// <summary>
	/// Bound of the pacing band: MovingLeft and MovingRight turn around when localPosition.x
	/// reaches -alphaMove or alphaMove.
	/// </summary>
	public float alphaMove;

	/// <summary>
	/// Target x the claw statuses slide toward; set from the ball point in SetPositionBallDetected,
	/// and from position plus distanceJump in SetAnim for the moving statuses.
	/// </summary>
	float xAfterJump;
	/// <summary>
	/// Radius, also drawn as a gizmo, within which a passing ball scores GoalPerfect instead of
	/// GoalGood.
	/// </summary>
	public float rangePerfect;

	public EnemyDetectScore currentEnemyDetectScore;

	Vector3 des;
	/// <summary>
	/// Status saved by Pause so Resume can reapply it.
	/// </summary>
	GoalKeeperStatus beforStop;

	// Use this for initialization
	void Start()
	{
		this.lastLocalScale = transform.localScale;
		this.lastLocalPosition = transform.localPosition;
	}

	// Update is called once per frame
	void Update()
	{
		// Movement runs before scoring, so DetectScore sees the position reached this frame.
		UpdateStatus();

		DetectScore();
	}

	void UpdateStatus(){
		switch(this.currentStatus){
		case GoalKeeperStatus.None:
			break;
		case GoalKeeperStatus.Stand:
			break;
		case GoalKeeperStatus.ClawTopLeft:
			// Left claws step by +speedJump*deltaTime along the keeper's own x axis while
			// localPosition.x is above xAfterJump, then pin x to xAfterJump; the center claws do
			// not move sideways.
			if(transform.localPosition.x > xAfterJump){
				transform.Translate (new Vector3 (speedJump * Time.deltaTime, 0, 0));
			}else{
				transform.localPosition = new Vector3(xAfterJump, transform.localPosition.y, transform.localPosition.z);
			}
			break;
		case GoalKeeperStatus.ClawTopCenter:
			break;
		case GoalKeeperStatus.ClawTopRight:
			// Right claws mirror the left ones: step by -speedJump*deltaTime while localPosition.x
			// is below xAfterJump, then pin it.
			if(transform.localPosition.x < xAfterJump){
				transform.Translate (new Vector3 (-speedJump * Time.deltaTime, 0, 0));
			}else{
				transform.localPosition = new Vector3(xAfterJump, transform.localPosition.y, transform.localPosition.z);
			}
			break;
		case GoalKeeperStatus.ClawMidLeft:
			if(transform.localPosition.x > xAfterJump){
				transform.Translate (new Vector3 (speedJump * Time.deltaTime, 0, 0));
			}else{
				transform.localPosition = new Vector3(xAfterJump, transform.localPosition.y, transform.localPosition.z);
			}
			break;
		case GoalKeeperStatus.ClawMidCenter:
			break;
		case GoalKeeperStatus.ClawMidRight:
			if(transform.localPosition.x < xAfterJump){
				transform.Translate (new Vector3 (-speedJump * Time.deltaTime, 0, 0));
			}else{
				transform.localPosition = new Vector3(xAfterJump, transform.localPosition.y, transform.localPosition.z);
			}
			break;
		case GoalKeeperStatus.ClawBotLeft:
			if(transform.localPosition.x > xAfterJump){
				transform.Translate (new Vector3 (speedJump * Time.deltaTime, 0, 0));
			}else{
				transform.localPosition = new Vector3(xAfterJump, transform.localPosition.y, transform.localPosition.z);
			}
			break;
		case GoalKeeperStatus.ClawBotCenter:
			break;
		case GoalKeeperStatus.ClawBotRight:
			if(transform.localPosition.x < xAfterJump){
				transform.Translate (new Vector3 (-speedJump * Time.deltaTime, 0, 0));
			}else{
				transform.localPosition = new Vector3(xAfterJump, transform.localPosition.y, transform.localPosition.z);
			}
			break;
		case GoalKeeperStatus.MovingLeft:
			// Pacing loop: MovingLeft steps by +speedChangeLane*deltaTime while localPosition.x is
			// above -alphaMove, then flips to MovingRight, which steps the other way until x
			// reaches alphaMove; with alphaMove 1 the turn points are x -1 and 1.
			if(transform.localPosition.x > -alphaMove){
				transform.Translate (new Vector3 (speedChangeLane * Time.deltaTime, 0, 0));
			}else{
				SetStatus(GoalKeeperStatus.MovingRight);
			}
			break;
		case GoalKeeperStatus.MovingRight:
			if(transform.localPosition.x < alphaMove){
				transform.Translate (new Vector3 (-speedChangeLane * Time.deltaTime, 0, 0));
			}else{
				SetStatus(GoalKeeperStatus.MovingLeft);
			}
			break;
		case GoalKeeperStatus.Pause:
			break;
		default:
			break;
		}
	}


	/// <summary>
	/// Editor-only helper showing the rangePerfect sphere used by DetectScore.
	/// </summary>
	void OnDrawGizmos() {
		Gizmos.color = Color.blue;
		Gizmos.DrawWireSphere(transform.position, rangePerfect);
	}

	void DetectScore ()
	{
		// Nothing is rated until the ball's forward-event object reaches or passes the keeper's z.
		if (SingletonMono<GameManager>.instance.mainCharacterController.playerController.ballController.ballForwardEvent.transform.position.z >= this.transform.position.z)
		{
			// The rating is latched: once set it stays until LoadNewMission resets it to None, so
			// later frames of the same shot cannot change it.
			if (this.currentEnemyDetectScore == EnemyDetectScore.None )
			{
				Vector3 distance = SingletonMono<GameManager>.instance.mainCharacterController.playerController.ballController.transform.position - transform.position;
				// Distance is measured from the ball controller, not the forward-event object;
				// with rangePerfect 1.5, a ball 1.2 away gives GoalPerfect and one 2.0 away gives
				// GoalGood.
				if (distance.magnitude <= rangePerfect) {
					this.currentEnemyDetectScore = EnemyDetectScore.GoalPerfect;
				} else {
					this.currentEnemyDetectScore = EnemyDetectScore.GoalGood;
				}
			}
		}

	}

	#region public function
	/// <summary>
	/// isWin is the player's result, so the keeper gets the opposite: a player win sends a sideways
	/// or pacing keeper to Lose1 and a center claw to Lose2, a player loss gives Win1 or Win2.
	/// Stand, Pause, None and the end statuses are left unchanged.
	/// </summary>
	public void PlayerWinOrLose(bool isWin){
		if (isWin) {
			switch(currentStatus){
			case GoalKeeperStatus.Stand:
				break;
			case GoalKeeperStatus.MovingLeft:
			case GoalKeeperStatus.MovingRight:
			case GoalKeeperStatus.ClawTopLeft:
			case GoalKeeperStatus.ClawTopRight:
			case GoalKeeperStatus.ClawMidLeft:
			case GoalKeeperStatus.ClawMidRight:
			case GoalKeeperStatus.ClawBotLeft:
			case GoalKeeperStatus.ClawBotRight:
				this.SetStatus (GoalKeeperStatus.Lose1);
				break;
			case GoalKeeperStatus.ClawTopCenter:
			case GoalKeeperStatus.ClawMidCenter:
			case GoalKeeperStatus.ClawBotCenter:
				this.SetStatus (GoalKeeperStatus.Lose2);
				break; 
			default:
				break;
			}
		} else {
			switch(currentStatus){
			case GoalKeeperStatus.Stand:
				break;
			case GoalKeeperStatus.MovingLeft:
			case GoalKeeperStatus.MovingRight:
			case GoalKeeperStatus.ClawTopLeft:
			case GoalKeeperStatus.ClawTopRight:
			case GoalKeeperStatus.ClawMidLeft:
			case GoalKeeperStatus.ClawMidRight:
			case GoalKeeperStatus.ClawBotLeft:
			case GoalKeeperStatus.ClawBotRight:
				this.SetStatus(GoalKeeperStatus.Win1);
				break;
			case GoalKeeperStatus.ClawTopCenter:
			case GoalKeeperStatus.ClawMidCenter:
			case GoalKeeperStatus.ClawBotCenter:
				this.SetStatus(GoalKeeperStatus.Win2);
				break; 
			default:
				break;
			}
		}
	}

	public void LoadNewMission(){
		currentEnemyDetectScore = EnemyDetectScore.None;
	}

	/// <summary>
	/// Restores the pose cached in Start and returns to Stand, which replays the idle clip.
	/// </summary>
	public void PlayerRevive(){
		transform.localScale = this.lastLocalScale;
		transform.localPosition = this.lastLocalPosition;
		SetStatus(GoalKeeperStatus.Stand);
	}

	/// <summary>
	/// Stops pacing first, then picks a column from des.x against the keeper's world x with a 0.5
	/// dead zone and a row from des.y at 1 and 2. Example: keeper at x 0, des (0.7, 1.5) gives
	/// ClawMidRight; des (-0.2, 2.5) gives ClawTopCenter.
	/// </summary>
	public void SetPositionBallDetected(Vector3 des){
		StopMoving();

		this.des = des;
		if (des.x >= transform.position.x + 0.5f){
			if(des.y <= 1.0f){
				SetStatus(GoalKeeperStatus.ClawBotRight);
			}else if(des.y <= 2.0f){
				SetStatus(GoalKeeperStatus.ClawMidRight);
			}else{
				SetStatus(GoalKeeperStatus.ClawTopRight);
			}
		}else if(des.x <= transform.position.x - 0.5f){
			if(des.y <= 1.0f){
				SetStatus(GoalKeeperStatus.ClawBotLeft);
			}else if(des.y <= 2.0f){
				SetStatus(GoalKeeperStatus.ClawMidLeft);
			}else{
				SetStatus(GoalKeeperStatus.ClawTopLeft);
			}
		}else{
			if(des.y <= 1.0f){
				SetStatus(GoalKeeperStatus.ClawBotCenter);
			}else if(des.y <= 2.0f){
				SetStatus(GoalKeeperStatus.ClawMidCenter);
			}else{
				SetStatus(GoalKeeperStatus.ClawTopCenter);
			}
		}

		// Set after SetStatus, which works because SetAnim leaves xAfterJump alone for the claw
		// statuses; UpdateStatus then slides the keeper toward des.x.
		xAfterJump = des.x;
	}
	#endregion

	#region private functions
	/// <summary>
	/// Only a standing or pacing keeper picks a new direction; a claw or end status is left alone.
	/// Random.Range(0, 2) returns 0 or 1, giving left or right at even odds.
	/// </summary>
	public void Moving(){
		if (this.currentStatus == GoalKeeperStatus.Stand || this.currentStatus == GoalKeeperStatus.MovingLeft || this.currentStatus == GoalKeeperStatus.MovingRight) {
			int index = UnityEngine.Random.Range(0, 2);
			if(index == 0){
				SetStatus(GoalKeeperStatus.MovingLeft);
			}else{
				SetStatus(GoalKeeperStatus.MovingRight);
			}
		}

		
	}

	public void StopMoving(){
		SetStatus(GoalKeeperStatus.Stand);
	}

	/// <summary>
	/// The status is stored first because SetAnim reads currentStatus rather than the argument.
	/// Pause and None report nothing to GameManager, and both moving directions report the same
	/// lane-change status.
	/// </summary>
	public void SetStatus (GoalKeeperStatus status)
	{
		this.currentStatus = status;

		switch (this.currentStatus) {
		case GoalKeeperStatus.None:
			break;
		case GoalKeeperStatus.Stand:
			SingletonMono<GameManager>.instance.SetAllStatus(AllStatus.GoalKeeperIdle);
			break;
		case GoalKeeperStatus.MovingLeft:
			SingletonMono<GameManager>.instance.SetAllStatus(AllStatus.GoalKeeperChangeLane);
			break;
		case GoalKeeperStatus.MovingRight:
			SingletonMono<GameManager>.instance.SetAllStatus(AllStatus.GoalKeeperChangeLane);
			break;
		case GoalKeeperStatus.ClawTopLeft:
			SingletonMono<GameManager>.instance.SetAllStatus(AllStatus.GoalKeeperClawTopLeft);
			break;	
		case GoalKeeperStatus.ClawTopCenter:
			SingletonMono<GameManager>.instance.SetAllStatus(AllStatus.GoalKeeperClawTopCenter);
			break;
		case GoalKeeperStatus.ClawTopRight:
			SingletonMono<GameManager>.instance.SetAllStatus(AllStatus.GoalKeeperClawTopRight);
			break;
		case GoalKeeperStatus.ClawMidLeft:
			SingletonMono<GameManager>.instance.SetAllStatus(AllStatus.GoalKeeperClawMidLeft);
			break;	
		case GoalKeeperStatus.ClawMidCenter:
			SingletonMono<GameManager>.instance.SetAllStatus(AllStatus.GoalKeeperClawMidCenter);
			break;
		case GoalKeeperStatus.ClawMidRight:
			SingletonMono<GameManager>.instance.SetAllStatus(AllStatus.GoalKeeperClawMidRight);
			break;
		case GoalKeeperStatus.ClawBotLeft:
			SingletonMono<GameManager>.instance.SetAllStatus(AllStatus.GoalKeeperClawBotLeft);
			break;	
		case GoalKeeperStatus.ClawBotCenter:
			SingletonMono<GameManager>.instance.SetAllStatus(AllStatus.GoalKeeperClawBotCenter);
			break;
		case GoalKeeperStatus.ClawBotRight:
			SingletonMono<GameManager>.instance.SetAllStatus(AllStatus.GoalKeeperClawBotRight);
			break;	
		case GoalKeeperStatus.Win1:
			SingletonMono<GameManager>.instance.SetAllStatus(AllStatus.GoalKeeperWin);
			break;
		case GoalKeeperStatus.Win2:
			SingletonMono<GameManager>.instance.SetAllStatus(AllStatus.GoalKeeperWin);
			break;	
		case GoalKeeperStatus.Lose1:
			SingletonMono<GameManager>.instance.SetAllStatus(AllStatus.GoalKeeperLose);
			break;
		case GoalKeeperStatus.Lose2:
			SingletonMono<GameManager>.instance.SetAllStatus(AllStatus.GoalKeeperLose);
			break;	
		case GoalKeeperStatus.Pause:
			break;
		default:
			break;
		}

		SetAnim();
	}

	/// <summary>
	/// CompleteOthers queues the clip to start after the current one finishes, while the win and
	/// lose clips use PlayNow with a 0.5 second fade to cut in at once. Looping clips are used for
	/// standing and pacing, single-play clips for claws and endings.
	/// </summary>
	public void SetAnim(){
		switch(this.currentStatus){
		case GoalKeeperStatus.Stand:
			anim.wrapMode = WrapMode.Loop;
			anim.CrossFadeQueued ("GoalKeeper01_Nhungtaicho_01", 0.0f, QueueMode.CompleteOthers);
			break;
		case GoalKeeperStatus.ClawTopLeft:
			anim.wrapMode = WrapMode.Once;

			anim.CrossFadeQueued ("GoalKeeper01_Chupgoctrentrai_01", 0.15f, QueueMode.CompleteOthers);

			break;	
		case GoalKeeperStatus.ClawTopCenter:
			anim.wrapMode = WrapMode.Once;
			anim.CrossFadeQueued ("GoalKeeper01_Chupgiuatren_01", 0.15f, QueueMode.CompleteOthers);
			break;
		case GoalKeeperStatus.ClawTopRight:
			anim.wrapMode = WrapMode.Once;
			anim.CrossFadeQueued ("GoalKeeper01_Chupgoctrenphai_01", 0.15f, QueueMode.CompleteOthers);
			break;
		case GoalKeeperStatus.ClawMidLeft:
			anim.wrapMode = WrapMode.Once;
			anim.CrossFadeQueued ("GoalKeeper01_Chupgocduoitrai_01", 0.15f, QueueMode.CompleteOthers);
			break;	
		case GoalKeeperStatus.ClawMidCenter:
			anim.wrapMode = WrapMode.Once;
			anim.CrossFadeQueued ("GoalKeeper01_Chupngangbung_01", 0.15f, QueueMode.CompleteOthers);	
			break;
		case GoalKeeperStatus.ClawMidRight:
			anim.wrapMode = WrapMode.Once;
			anim.CrossFadeQueued ("GoalKeeper01_Chupgocduoiphai_01", 0.15f, QueueMode.CompleteOthers);
			break;
		case GoalKeeperStatus.ClawBotLeft:
			anim.wrapMode = WrapMode.Once;
			anim.CrossFadeQueued ("GoalKeeper01_Chupgocduoitrai_01", 0.15f, QueueMode.CompleteOthers);	
			break;	
		case GoalKeeperStatus.ClawBotCenter:
			anim.wrapMode = WrapMode.Once;
			anim.CrossFadeQueued ("GoalKeeper01_Chupsatdat_01", 0.15f, QueueMode.CompleteOthers);
			break;
		case GoalKeeperStatus.ClawBotRight:
			anim.wrapMode = WrapMode.Once;
			anim.CrossFadeQueued ("GoalKeeper01_Chupgocduoiphai_01", 0.15f, QueueMode.CompleteOthers);	
			break;
		case GoalKeeperStatus.MovingLeft:
			anim.wrapMode = WrapMode.Loop;
			int random = UnityEngine.Random.Range(0, 2);
			if(random >= 1){
				anim.CrossFadeQueued ("GoalKeeper01_Buoctrai_01", 0.0f, QueueMode.CompleteOthers);
			}else{
				anim.CrossFadeQueued ("GoalKeeper01_Buoctrai_02", 0.0f, QueueMode.CompleteOthers);
			}
			// Recomputed on every switch into a moving status, so Resume after Pause also
			// refreshes it from the current position.
			xAfterJump = transform.position.x + distanceJump;
			break;
		case GoalKeeperStatus.MovingRight:
			anim.wrapMode = WrapMode.Loop;
			random = UnityEngine.Random.Range(0, 2);
			if(random >= 1){
				anim.CrossFadeQueued ("GoalKeeper01_Buocphai_01", 0.0f, QueueMode.CompleteOthers);
			}else{
				anim.CrossFadeQueued ("GoalKeeper01_Buocphai_02", 0.0f, QueueMode.CompleteOthers);
			}
			xAfterJump = transform.position.x + distanceJump;
			break;
		case GoalKeeperStatus.Win1:
			anim.wrapMode = WrapMode.Once;
			anim.CrossFadeQueued ("GoalKeeper01_Thang_01", 0.5f, QueueMode.PlayNow);	
			break;
		case GoalKeeperStatus.Win2:
			anim.wrapMode = WrapMode.Once;
			anim.CrossFadeQueued ("GoalKeeper01_Thang_02", 0.5f, QueueMode.PlayNow);
			break;
		case GoalKeeperStatus.Lose1:
			anim.wrapMode = WrapMode.Once;
			anim.CrossFadeQueued ("GoalKeeper01_Thua_01", 0.5f, QueueMode.PlayNow);	
			break;
		case GoalKeeperStatus.Lose2:
			anim.wrapMode = WrapMode.Once;
			anim.CrossFadeQueued ("GoalKeeper01_Thua_02", 0.5f, QueueMode.PlayNow);
			break;
		default:
			break;
		}
	}

	public void FinishAnim(GoalKeeperStatus status){
		switch (status) {
		case GoalKeeperStatus.Stand:
			break;
		case GoalKeeperStatus.ClawTopLeft:
			break;	
		case GoalKeeperStatus.ClawTopCenter:
			break;
		case GoalKeeperStatus.ClawTopRight:
			break;
		case GoalKeeperStatus.ClawMidLeft:
			break;	
		case GoalKeeperStatus.ClawMidCenter:
			break;
		case GoalKeeperStatus.ClawMidRight:
			break;
		case GoalKeeperStatus.ClawBotLeft:
			break;	
		case GoalKeeperStatus.ClawBotCenter:
			break;
		case GoalKeeperStatus.ClawBotRight:
			break;
		default:
			break;
		}
	}

	/// <summary>
	/// beforStop must be saved before SetStatus overwrites currentStatus. The Pause status plays no
	/// clip and gets no movement in UpdateStatus, and speed 0 freezes the clip already playing.
	/// </summary>
	public override void Pause ()
	{
		base.Pause ();
		this.beforStop = this.currentStatus;
		SetStatus(GoalKeeperStatus.Pause);
		SetAnimationSpeed(0f);
	}

	/// <summary>
	/// Reapplying the saved status through SetStatus reports it to GameManager again and queues its
	/// clip anew; a claw keeps its xAfterJump, while a moving status recomputes it.
	/// </summary>
	public override void Resume ()
	{
		base.Resume ();
		SetStatus(this.beforStop);
		SetAnimationSpeed(1f);
	}

	/// <summary>
	/// Applies to every AnimationState on the component, so queued clips share the same speed.
	/// </summary>
	public void SetAnimationSpeed(float speed){
		foreach (AnimationState state in this.anim) {
			state.speed = speed;
		}
	}
	#endregion

}
