/*
 * Drives the player's lane changes, state machine and animations, and passes each state change on
 * to GameManager and the ball. The action methods (MoveLeft, Kick, PlayerFall and similar) check
 * currentStatus and then call SetStatus. SetStatus applies its guards, records the state, notifies
 * GameManager and calls SetAnim, which starts the matching clip and has ballController follow.
 * Update only moves the player sideways during a lane change, and FinishAnimation decides what
 * follows when a clip ends. Animation speed is copied to the ball and remembered so that Pause and
 * Resume can restore it.
 */
using UnityEngine;
using System.Collections.Generic;
using RProject;

public class PlayerController : CharacterController {

	public MainCharacterController mainCharacterController;

	public BallController ballController;
	
	public PlayerStatus preStatus;
	
	public PlayerStatus currentStatus;
	
	public Animation anim;
	
	private Vector3 lastLocalScale;

	public Collider myCollider;

	/// <summary>
	/// Suffix of the kick clip. Start sets it to 1, and each new kick draws 1 to 5, because integer
	/// Random.Range excludes the upper bound.
	/// </summary>
	public int indexKick;
	/// <summary>
	/// Suffix of the win clip, drawn as 1 or 2 when Win starts.
	/// </summary>
	public int indexWin;

	/// <summary>
	/// Kick data that Kicking stores and KickDone hands to ballController, so Kicking must run
	/// while the status is Kick before KickDone.
	/// </summary>
	private List<Vector2> values;

	private Vector3 positionHit;

	void Start(){
		indexKick = 1;
	}

	void Update () {
		switch (currentStatus) {
		case PlayerStatus.Standing:
			break;
		case PlayerStatus.Running:
			break;
		case PlayerStatus.MovingLeft:
			// Steps toward the lane centre at x = currentLane*LANE_WIDTH at speedChangeLane units
			// per second. Once the player reaches or passes that point, it is snapped exactly onto
			// it, which removes any overshoot from a long frame. The status stays MovingLeft, so
			// the snap repeats every frame until another status is set.
			if(this.transform.localPosition.x > currentLane*RDefine.LANE_WIDTH) {
				this.transform.Translate(new Vector3(-speedChangeLane*Time.deltaTime,0,0));
			} else {
				this.transform.localPosition = new Vector3(currentLane*RDefine.LANE_WIDTH, this.transform.localPosition.y, this.transform.localPosition.z);
			}
			break;
		case PlayerStatus.MovingRight:
			// Mirror of the left case: the player moves right until reaching the lane centre, then
			// is pinned to it.
			if(this.transform.localPosition.x < currentLane*RDefine.LANE_WIDTH) {
				this.transform.Translate(new Vector3(speedChangeLane*Time.deltaTime,0,0));
			} else {
				this.transform.localPosition = new Vector3(currentLane*RDefine.LANE_WIDTH, this.transform.localPosition.y, this.transform.localPosition.z);
			}
			break;
		}
	}

	public void SetStatus(PlayerStatus status) {
		// While penalised, requests to run are ignored. The run clip is restored through
		// FinishAnimation instead, and the status stays Amercement.
		if(currentStatus == PlayerStatus.Amercement && status == PlayerStatus.Running) {
			return;
		}
		// After a win or loss, a late FinishKick cannot overwrite the result.
		if(currentStatus == PlayerStatus.Win || currentStatus == PlayerStatus.Lose) {
			if(status == PlayerStatus.FinishKick) {
				return;
			}
		}
		currentStatus = status;	
		switch (currentStatus) {
		case PlayerStatus.None:
			break;
		case PlayerStatus.Standing:
			SingletonMono<GameManager>.instance.SetAllStatus(AllStatus.PlayerIdle);
			break;
		case PlayerStatus.Running:
			SingletonMono<GameManager>.instance.SetAllStatus(AllStatus.PlayerRun);
			break;
		case PlayerStatus.MovingLeft:
			SingletonMono<GameManager>.instance.SetAllStatus(AllStatus.PlayerChangeLane);
			// A lane change sends two notices: the generic one first, then the one for the
			// direction.
			SingletonMono<GameManager>.instance.SetAllStatus(AllStatus.PlayerChangeLaneLeft);
			break;
		case PlayerStatus.MovingRight:
			SingletonMono<GameManager>.instance.SetAllStatus(AllStatus.PlayerChangeLane);
			SingletonMono<GameManager>.instance.SetAllStatus(AllStatus.PlayerChangeLaneRight);
			break;
		case PlayerStatus.Fall:
			SingletonMono<GameManager>.instance.SetAllStatus(AllStatus.PlayerBumpSoccer);
			break;
		case PlayerStatus.Kick:
			SingletonMono<GameManager>.instance.SetAllStatus(AllStatus.PlayerBeginKick);
			break;
		case PlayerStatus.KickDone:
			// If the fire-ball boot is active, the kick is reported as a super kick; otherwise it
			// is reported as a normal one.
			if(SingletonMono<GameManager>.instance.mainCharacterController.ActiveBoot(ItemType.FireBall)) {
				SingletonMono<GameManager>.instance.SetAllStatus(AllStatus.PlayerSuperKickDone);
			} else {
				SingletonMono<GameManager>.instance.SetAllStatus(AllStatus.PlayerKickDone);
			}
			break;
		case PlayerStatus.FinishKick:
			break;
		case PlayerStatus.Lose:
			SingletonMono<GameManager>.instance.SetAllStatus(AllStatus.PlayerLose);
			break;
		case PlayerStatus.Win:
			SingletonMono<GameManager>.instance.SetAllStatus(AllStatus.PlayerWin);
			break;
		case PlayerStatus.Slide:
			SingletonMono<GameManager>.instance.SetAllStatus(AllStatus.PlayerBumpWarter);
			break;
		case PlayerStatus.Amercement:
			SingletonMono<GameManager>.instance.SetAllStatus(AllStatus.PlayerBumpReferee);
			break;
		case PlayerStatus.Revet:
			SingletonMono<GameManager>.instance.SetAllStatus(AllStatus.PlayerRevet);
			break;
		case PlayerStatus.LoseAmercement:
			SingletonMono<GameManager>.instance.SetAllStatus(AllStatus.PlayerLose);
			break;
		// Pause sends no notice, and SetAnim has no case for it, so the current clip is left as it
		// is while Pause sets the speed to zero.
		case PlayerStatus.Pause:
			break;
		}
		// Runs after every accepted status change, including a repeat of the same status. This is
		// harmless because SetAnim skips clips that are already playing.
		SetAnim();
	}

	public void SetAnim() {
		switch (currentStatus) {
		case PlayerStatus.Standing:
			// Each case restarts its clip only when that clip is not already playing, and most
			// cases first restore the scale captured in Init or Revive.
			if(!anim.IsPlaying("Player01_Idle_01")) {
				this.transform.localScale = lastLocalScale;
				anim.CrossFadeQueued("Player01_Idle_01", 0.2f, QueueMode.PlayNow);
				ballController.SetAnim(PlayerStatus.Standing);
			}
			break;
		case PlayerStatus.Running:
			SetAnimRun();
			break;
		case PlayerStatus.MovingLeft:
			if(!anim.IsPlaying("Player01_QuaTrai_01")) {
				anim.wrapMode = WrapMode.Default;
				anim.CrossFadeQueued("Player01_QuaTrai_01", 0.15f, QueueMode.PlayNow);
				ballController.SetAnim(PlayerStatus.MovingLeft);
			}
			break;
		case PlayerStatus.MovingRight:
			if(!anim.IsPlaying("Player01_QuaPhai_01")) {
				this.transform.localScale = lastLocalScale;
				anim.wrapMode = WrapMode.Default;
				anim.CrossFadeQueued("Player01_QuaPhai_01", 0.15f, QueueMode.PlayNow);
				ballController.SetAnim(PlayerStatus.MovingRight);
			}
			break;
		case PlayerStatus.Fall:
			if(!anim.IsPlaying("Player01_Bidonnga_01_Phai")) {
				this.transform.localScale = lastLocalScale;
				anim.wrapMode = WrapMode.Default;
				anim.CrossFadeQueued("Player01_Bidonnga_01_Phai", 0, QueueMode.PlayNow);
				ballController.SetAnim(PlayerStatus.Fall);
			}
			break;
		case PlayerStatus.Kick:
			// The check uses the previous indexKick, and only then is a new index drawn for the
			// clip that actually plays.
			if(!anim.IsPlaying("Player01_Sut_0"+indexKick)) {
				this.transform.localScale = lastLocalScale;
				anim.wrapMode = WrapMode.Default;
				indexKick = UnityEngine.Random.Range(1,6);
				anim.CrossFadeQueued("Player01_Sut_0"+indexKick, 0, QueueMode.PlayNow);
				ballController.SetAnim(PlayerStatus.Kick);
			}
			break;
		case PlayerStatus.FinishKick:
			if(!anim.IsPlaying("Player01_Saukhisut_01")) {
				this.transform.localScale = lastLocalScale;
				anim.wrapMode = WrapMode.Loop;
				anim.CrossFadeQueued("Player01_Saukhisut_01", 0.15f, QueueMode.PlayNow);
				ballController.SetAnim(PlayerStatus.FinishKick);
			}
			break;
		case PlayerStatus.Lose:
			if(!anim.IsPlaying("Player01_Thua_01")) {
				this.transform.localScale = lastLocalScale;
				anim.wrapMode = WrapMode.Default;
				// If the after-kick loop is running, the lose clip cuts in at once; otherwise it
				// is queued to start when the current clips complete.
				if(anim.IsPlaying("Player01_Saukhisut_01")) {
					anim.CrossFadeQueued("Player01_Thua_01", 0.15f, QueueMode.PlayNow);
				} else if(!anim.IsPlaying("Player01_Thua_01")) {
					anim.CrossFadeQueued("Player01_Thua_01", 0.15f, QueueMode.CompleteOthers);
				}
				ballController.SetAnim(PlayerStatus.Lose);
			}
			break;
		case PlayerStatus.Win:
			if(!anim.IsPlaying("Player01_ChienThang_0"+indexWin)) {
				this.transform.localScale = lastLocalScale;
				anim.wrapMode = WrapMode.Default;
				indexWin = UnityEngine.Random.Range(1,3);
				if(anim.IsPlaying("Player01_Saukhisut_01")) {
					anim.CrossFadeQueued("Player01_ChienThang_0"+indexWin, 0.15f, QueueMode.PlayNow);
				} else if(!anim.IsPlaying("Player01_ChienThang_0"+indexWin)) {
					anim.CrossFadeQueued("Player01_ChienThang_0"+indexWin, 0.15f, QueueMode.CompleteOthers);
				}
				ballController.SetAnim(PlayerStatus.Win);
			}
			break;
		case PlayerStatus.Slide:
			if(!anim.IsPlaying("Player01_Truotte_01")) {
				this.transform.localScale = lastLocalScale;
				anim.wrapMode = WrapMode.Default;
				anim.CrossFadeQueued("Player01_Truotte_01", 0, QueueMode.PlayNow);
				ballController.SetAnim(PlayerStatus.Slide);
			}
			break;
		case PlayerStatus.Amercement:
			if(!anim.IsPlaying("Player01_Dungtrongtai_01")) {
				this.transform.localScale = lastLocalScale;
				anim.wrapMode = WrapMode.Default;
				anim.CrossFadeQueued("Player01_Dungtrongtai_01", 0.15f, QueueMode.PlayNow);
				ballController.SetAnim(PlayerStatus.Amercement);
			}
			break;
		case PlayerStatus.Revet:
			if(!anim.IsPlaying("Player01_DunglainhinTT_01")) {
				this.transform.localScale = lastLocalScale;
				anim.wrapMode = WrapMode.Default;
				anim.CrossFadeQueued("Player01_DunglainhinTT_01", 0, QueueMode.PlayNow);
				ballController.SetAnim(PlayerStatus.Revet);
				// Standing back up also tells mainCharacterController that the player is idle.
				mainCharacterController.PlayerIdle();
			}
			break;
		case PlayerStatus.LoseAmercement:
			if(!anim.IsPlaying("Player01_Thatvong_01")) {
				this.transform.localScale = lastLocalScale;
				anim.wrapMode = WrapMode.Default;
				anim.CrossFadeQueued("Player01_Thatvong_01", 0.15f, QueueMode.PlayNow);
				ballController.SetAnim(PlayerStatus.LoseAmercement);
			}
			break;
		}
	}

	private void SetAnimRun() {
		if(!anim.IsPlaying("Player01_Chay_01")) {
			this.transform.localScale = lastLocalScale;
			anim.wrapMode = WrapMode.Loop;
			anim.CrossFadeQueued("Player01_Chay_01", 0.15f, QueueMode.PlayNow);
			ballController.SetAnim(PlayerStatus.Running);
		}
	}

	public void Init() {
		currentLane = 0;
		// The scale is captured before SetStatus, because the Standing animation restores
		// lastLocalScale.
		lastLocalScale = transform.localScale;
		SetStatus(PlayerStatus.Standing);
		ballController.Init();
		SetAnimationSpeed(1);
	}

	public void MoveLeft() {
		// Lane changes are accepted only while running or already changing lanes, so a second
		// press during a change retargets the next lane. For example, from lane 0 moving right to
		// lane 1, pressing left sets lane 0 again, and Update heads back.
		if(currentStatus == PlayerStatus.Running || currentStatus == PlayerStatus.MovingLeft || currentStatus == PlayerStatus.MovingRight) {
			if(currentLane > RDefine.MIN_LANE) {
				currentLane--;
				SetStatus(PlayerStatus.MovingLeft);
			}
		}
	}

	public void MoveRight() {
		if(currentStatus == PlayerStatus.Running || currentStatus == PlayerStatus.MovingRight || currentStatus == PlayerStatus.MovingLeft) {
			if(currentLane < RDefine.MAX_LANE) {
				currentLane++;
				SetStatus(PlayerStatus.MovingRight);
			}
		}
	}

	public void PlayerFall() {
		if(currentStatus == PlayerStatus.Running || currentStatus == PlayerStatus.MovingLeft || currentStatus == PlayerStatus.MovingRight || currentStatus == PlayerStatus.Kick) {
			// When ActiveBoot reports a shield, the hit is ignored and the status does not change.
			// The same rule applies to slide and penalty.
			if(mainCharacterController.ActiveBoot(ItemType.Shield)) {
				return;
			}
			mainCharacterController.PlayerFall();
			SetStatus(PlayerStatus.Fall);
		}
	}

	public void PlayerSlide() {
		if(currentStatus == PlayerStatus.Running || currentStatus == PlayerStatus.MovingLeft || currentStatus == PlayerStatus.MovingRight || currentStatus == PlayerStatus.Kick) {
			if(mainCharacterController.ActiveBoot(ItemType.Shield)) {
				return;
			}
			mainCharacterController.PlayerSlide();
			SetStatus(PlayerStatus.Slide);
		}
	}

	public void PlayerAmercement() {
		if(currentStatus == PlayerStatus.Running || currentStatus == PlayerStatus.MovingLeft || currentStatus == PlayerStatus.MovingRight || currentStatus == PlayerStatus.Kick) {
			if(mainCharacterController.ActiveBoot(ItemType.Shield)) {
				return;
			}
			mainCharacterController.PlayerAmercement();
			SetStatus(PlayerStatus.Amercement);
		}
	}

	public void Kicking(Vector3 positionHit, List<Vector2> values) {
		// Restores normal speed after BeginKick set it to zero.
		SetAnimationSpeed(1f);
		// Data is stored only during Kick; otherwise KickDone reuses whatever positionHit and
		// values were stored before.
		if(currentStatus == PlayerStatus.Kick) {
			this.positionHit = positionHit;
			this.values = values;
		}
		SingletonMono<TutorialManager>.instance.NextStep();
		SingletonMono<GuiManager>.instance.mainUIController.EnableBall(false);
	}

	public void Kick() {
		if(currentStatus == PlayerStatus.Running || currentStatus == PlayerStatus.MovingLeft || currentStatus == PlayerStatus.MovingRight) {
			// Update stops the lane change once kicking, so the player is set onto its lane here.
			this.transform.localPosition = new Vector3(currentLane*RDefine.LANE_WIDTH, this.transform.localPosition.y, this.transform.localPosition.z);
			SetStatus(PlayerStatus.Kick);
			SingletonMono<GuiManager>.instance.mainUIController.EnableBall(true);
		}
	}

	public void KickDone() {
		// The ball gets the stored data before the kick is released on the current lane, and only
		// after that does the status change.
		ballController.SetOptionAfterKick(positionHit, values);
		ballController.KickDone(currentLane);
		SetStatus(PlayerStatus.KickDone);
	}

	public void FinishAnimation(PlayerStatus status) {
		switch (status) {
		case PlayerStatus.Standing:
			break;
		case PlayerStatus.Running:
			break;
		// When a lane-change clip ends, only the run clip is played; the status stays MovingLeft
		// or MovingRight.
		case PlayerStatus.MovingLeft:
			SetAnimRun();
			break;
		case PlayerStatus.MovingRight:
			SetAnimRun();
			break;
		case PlayerStatus.Fall:
			SingletonMono<GameManager>.instance.PlayerLose();
			break;
		case PlayerStatus.Kick:
			SetStatus(PlayerStatus.FinishKick);
			break;
		case PlayerStatus.FinishKick:
			break;
		case PlayerStatus.Lose:
			break;
		case PlayerStatus.Win:
			break;
		case PlayerStatus.Slide:
			SingletonMono<GameManager>.instance.PlayerLose();
			break;
		case PlayerStatus.Amercement:
			// After the penalty clip ends, the player runs at 0.8 speed while the status stays
			// Amercement.
			SetAnimRun();
			SetAnimationSpeed(0.8f);
			break;
		case PlayerStatus.Revet:
			SingletonMono<GameManager>.instance.PlayerLoseAmercement();
			break;
		}
	}

	public bool isAlive() {
		// Only Lose counts as not alive; LoseAmercement and the other states return true.
		return (currentStatus != PlayerStatus.Lose);
	}

	/// <summary>
	/// Resets the player to lane 0 at the parent's origin and captures the scale again before
	/// Standing restores it.
	/// </summary>
	public void Revive() {
		this.currentLane = 0;
		this.transform.localPosition = Vector3.zero;
		lastLocalScale = transform.localScale;
		SetStatus(PlayerStatus.Standing);
		ballController.PlayerRevive();
		SetAnimationSpeed(1);
	}

	public void PlayerWinOrLose(bool isWin) {
		if(isWin) {
			SetStatus(PlayerStatus.Win);
		} else {
			SetStatus(PlayerStatus.Lose);
		}
	}

	public void BeginKick() {
		// Freezes the player's clips and the ball at speed 0 while the goalkeeper starts moving
		// and team B's soccer is stopped.
		SetAnimationSpeed(0f);
		SingletonMono<GameManager>.instance.teamBController.goalController.goalKeeperController.Moving();
		SingletonMono<GameManager>.instance.teamBController.StopSoccer();
	}

	public void SetAnimationSpeed(float speed) {
		// The old speed is shifted into lastAnimationSpeed, then the new speed is applied to every
		// AnimationState and to the ball.
		lastAnimationSpeed = currentAnimationSpeed;
		currentAnimationSpeed = speed;
		foreach(AnimationState state in anim) {
			state.speed = speed;
		}
		ballController.SetAnimationSpeed(speed);
	}

	public void PlayerKicking() {
		mainCharacterController.PlayerKicking();
		Kick();
	}

	public bool MyRayCast(Vector3 pos) {
		RaycastHit hit;
		Ray ray = Camera.main.ScreenPointToRay(pos);
		// Casts a ray from the main camera through the screen point and tests only this player's
		// collider, up to 1000 units away.
		if(myCollider.Raycast(ray, out hit, 1000f)) {
			return true;
		}
		return false;
	}

	public void GoalGoalGoal() {
		ballController.GoalGoalGoal();
	}

	public void Revet() {
		SetStatus(PlayerStatus.Revet);
	}

	private PlayerStatus beforStop;
	private float lastAnimationSpeed;
	private float currentAnimationSpeed;

	public override void Pause ()
	{
		base.Pause();
		// The status is saved before it is replaced by Pause so that Resume can restore it.
		beforStop = currentStatus;
		SetStatus(PlayerStatus.Pause);
		SetAnimationSpeed(0);
		ballController.Pause();
	}

	public override void Resume ()
	{
		base.Resume ();
		// Setting the saved status again repeats its GameManager notice. For example, if the
		// player paused at 0.8, Pause stores last = 0.8 and current = 0; Resume then restores 0.8,
		// and the ball gets 0.8 as well.
		SetStatus(beforStop);
		SetAnimationSpeed(lastAnimationSpeed);
		ballController.Resume(currentAnimationSpeed);
	}
}
