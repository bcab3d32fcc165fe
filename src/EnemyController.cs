/*
 * Drives one enemy as a per-frame state machine against the player's position. Standing turns to
 * Warning inside rangeWarning, Warning to Running inside rangeAttack, and Running to Sliding
 * inside rangeSlide. A slide that lasts timeSliding seconds ends in Dead, which hands the enemy to
 * teamBController for despawn. Alongside this, DetectScore grades how close the player came, and
 * PlusScoreForPlayer pays that grade once the enemy passes the player's z. Init must run on each
 * spawn to reset ranges, status, grade and texture; Pause and Resume save and restore the status.
 */
using System.Collections.Generic;
using UnityEngine;

public class EnemyController : CharacterController
{
	public EnemyStatus 			currentStatus;
	public Animation 			anim;
	public float 				distanceSliding;
	public float 				timeSliding;
	public float 				alphaWarning;
	/// <summary>
	/// Init derives this as rangeAttack + alphaWarning, so it stays 0 until Init runs.
	/// </summary>
	private float 				rangeWarning = 0f;
	public float 				rangeAttack;
	public float 				rangeSlide;
	public float 				speedSlide;
	/// <summary>
	/// Init sets this as a world-z offset from alphaZSlide; it is added to the player's position
	/// when the enemy aims.
	/// </summary>
	public Vector3 				alphaTarget;
	public float 				rangePerfect;
	public float 				rangeGood;
	public EnemyDetectScore 	currentEnemyDetectScore = EnemyDetectScore.None;
	public WarningObjectController warningObjectController;
	public Renderer				myRenderer;
	public Renderer				myLoDRenderer;
	public List<Texture>		textures;
	private float currentTimeSliding;

	/// <summary>
	/// The status saved by Pause and restored by Resume.
	/// </summary>
	EnemyStatus beforStop;

	// Use this for initialization
	void Start () {
	}
	/// <summary>
	/// Draws each trigger range as a sphere around the enemy in the editor.
	/// </summary>
	void OnDrawGizmos() {
		Gizmos.color = Color.magenta;
		Gizmos.DrawWireSphere(transform.position,rangeWarning);

		Gizmos.color = Color.red;
		Gizmos.DrawWireSphere(transform.position,rangeAttack);

		Gizmos.color = Color.green;
		Gizmos.DrawWireSphere(transform.position,rangeSlide);

		Gizmos.color = Color.blue;
		Gizmos.DrawWireSphere(transform.position,rangeGood);

		Gizmos.color = Color.cyan;
		Gizmos.DrawWireSphere(transform.position,rangePerfect);
	}

	// Update is called once per frame
	void Update () {
		// The enemy moves first, then its closeness is graded, then the grade is paid once the
		// enemy is level with the player.
		UpdateStatus();
		DetectScore ();
		PlusScoreForPlayer ();
	}
	void UpdateStatus(){
		switch (currentStatus)
		{
		case EnemyStatus.None: {} break;
		case EnemyStatus.Standing: {
				// Example: rangeAttack 20 and alphaWarning 10 raise the warning at 30 units and
				// start the charge at 20. The marker hovers 2 units above the enemy.
				if ((GameManager.instance.mainCharacterController.playerController.transform.position - transform.position).magnitude <= rangeWarning) {
					SetStatus (EnemyStatus.Warning);
					warningObjectController.UpdatePosition (transform.position + new Vector3 (0, 2, 0));
					warningObjectController.EnableWarningObject (true);
					warningObjectController.SetColor (Color.white);
				}
			} break;
		case EnemyStatus.Warning: {
				var pos = GameManager.instance.mainCharacterController.playerController.transform.position + alphaTarget;
				transform.LookAt(pos);
				warningObjectController.UpdatePosition (transform.position + new Vector3 (0, 2, 0));
				if ((GameManager.instance.mainCharacterController.playerController.transform.position - transform.position).magnitude <= rangeAttack) {
					SetStatus (EnemyStatus.Running);
				}
			} break;
		case EnemyStatus.Running: {
				var pos = GameManager.instance.mainCharacterController.playerController.transform.position + alphaTarget;
				this.transform.LookAt(pos);
				warningObjectController.UpdatePosition (transform.position + new Vector3 (0, 2, 0));
				// speed comes from the base class and is set in Init; the movement follows the
				// facing that LookAt has just set.
				this.transform.position += this.transform.forward * speed * Time.deltaTime;
				if ((GameManager.instance.mainCharacterController.playerController.transform.position - transform.position).magnitude <= rangeSlide) {
					SetStatus (EnemyStatus.Sliding);
				}
			} break;
		case EnemyStatus.Sliding: {
			// LookAt is no longer called, so the slide keeps its last heading. The frame that
			// reaches timeSliding still moves, and the timer is reset for the next spawn.
			currentTimeSliding += Time.deltaTime;
				if (currentTimeSliding >= timeSliding) {
					currentTimeSliding = 0;
					SetStatus (EnemyStatus.Dead);
				}
				this.transform.position += this.transform.forward * speedSlide * Time.deltaTime;
				warningObjectController.UpdatePosition (transform.position + new Vector3 (0, 2, 0));
			} break;
		case EnemyStatus.BeHit: {} break;
		case EnemyStatus.Dead: {
				// DespawnEnemy is requested on every Update for as long as the status stays Dead.
				GameManager.instance.teamBController.DespawnEnemy(this);
			} break;
		case EnemyStatus.Pause:{}break;
		}

	}

	/// <summary>
	/// Grades only move forward: None becomes Good inside rangeGood, then Good becomes Perfect
	/// inside rangePerfect. Perfect is only checked from Good, so an enemy that lands inside both
	/// ranges in one frame is Good that frame and Perfect the next.
	/// </summary>
	void DetectScore ()
	{
		var distance = GameManager.instance.mainCharacterController.playerController.transform.position - this.transform.position;
		switch (currentEnemyDetectScore)
		{
		case EnemyDetectScore.None: {
				if (distance.magnitude <= rangeGood) {
					currentEnemyDetectScore = EnemyDetectScore.Good;
					warningObjectController.SetColor (Color.white);
				}
			} break;
		case EnemyDetectScore.Good: {
				if (distance.magnitude <= rangePerfect) {
					currentEnemyDetectScore = EnemyDetectScore.Perfect;
					warningObjectController.SetColor (Color.yellow);
				}
			} break;
		case EnemyDetectScore.Perfect: {}break;
		case EnemyDetectScore.Done: {}break;
		}
	}

	void PlusScoreForPlayer ()
	{
		// Runs once the enemy's z is at or behind the player's. A Good or Perfect grade is paid
		// once and then marked Done. None pays nothing but is checked again each frame, and
		// nothing is paid while the player is dead.
		if (this.transform.position.z <= GameManager.instance.mainCharacterController.playerController.transform.position.z) {
			warningObjectController.EnableWarningObject(false);
			if (GameManager.instance.mainCharacterController.PlayerAlive ()) {
				switch (currentEnemyDetectScore) {
				case EnemyDetectScore.None: {} break;
				case EnemyDetectScore.Good: {
					GameManager.instance.PlayerPlusScore (currentEnemyDetectScore);
					currentEnemyDetectScore = EnemyDetectScore.Done;} break;
				case EnemyDetectScore.Perfect: {
					GameManager.instance.PlayerPlusScore (currentEnemyDetectScore);
					currentEnemyDetectScore = EnemyDetectScore.Done;} break;
				case EnemyDetectScore.Done: {} break;
				}
			}
		}
	}

	/// <summary>
	/// Forces a slide once the enemy is less than distanceSliding ahead of the main character in z,
	/// unless it is already sliding, hit or dead.
	/// </summary>
	public void AutoEnemySliding() {
		if (currentStatus != EnemyStatus.Sliding &&
		    currentStatus != EnemyStatus.BeHit &&
		    currentStatus != EnemyStatus.Dead) {
			if (this.transform.position.z < (GameManager.instance.mainCharacterController.transform.position.z + distanceSliding)) {
				SetStatus (EnemyStatus.Sliding);
			}
		}
	}

	/// <summary>
	/// Every call, including the one from Resume, pushes the matching scene-wide status to
	/// GameManager and restarts the animation through SetAnim.
	/// </summary>
	public void SetStatus (EnemyStatus status)
	{
		currentStatus = status;
		switch (currentStatus)
		{
		case EnemyStatus.None: {} break;

		case EnemyStatus.Standing: {
				GameManager.instance.SetAllStatus(AllStatus.SoccerIdle);
			} break;
		case EnemyStatus.Warning: {
				GameManager.instance.SetAllStatus(AllStatus.SoccerWarning);
			} break;
		case EnemyStatus.Running: {
				GameManager.instance.SetAllStatus(AllStatus.SoccerRun);
			} break;
		case EnemyStatus.Sliding: {
				GameManager.instance.SetAllStatus(AllStatus.SoccerSlide);
			} break;
		case EnemyStatus.BeHit: {} break;
		case EnemyStatus.Dead: {} break;
		case EnemyStatus.MovingLeft: {} break;
		case EnemyStatus.MovingRight: {} break;
		case EnemyStatus.Pause: {} break;
		}

		SetAnim ();
	}

	public void SetAnim ()
	{
		switch (currentStatus)
		{
		case EnemyStatus.Standing: {
				// The int overload excludes 4, so the clip is Idle_02 or Idle_03. A random start
				// time keeps neighbouring enemies out of step.
				int random = UnityEngine.Random.Range(2,4);
				string soccerIdle = "Soccer01_Idle_0" + random;
				if (anim[soccerIdle] != null) {
					anim[soccerIdle].time = UnityEngine.Random.Range(0,anim[soccerIdle].length);
				}
				anim.wrapMode = WrapMode.Loop;
				anim.CrossFadeQueued(soccerIdle,0, QueueMode.PlayNow);
			} break;
		case EnemyStatus.Warning: {
				anim.wrapMode = WrapMode.Loop;
				anim.CrossFadeQueued("Soccer01_Idle_01",0.15f, QueueMode.PlayNow);
			} break;
		case EnemyStatus.Running: {
				anim.wrapMode = WrapMode.Loop;
				anim.CrossFadeQueued("Soccer01_Chay_01",0.15f, QueueMode.PlayNow);
			} break;
		case EnemyStatus.Sliding: {
				// WrapMode.Default uses the clip's own wrap setting, so the slide is not forced to
				// loop.
				anim.wrapMode = WrapMode.Default;
				anim.CrossFadeQueued("Soccer01_Donchan_03",0.15f, QueueMode.PlayNow);
			} break;
		case EnemyStatus.BeHit: {} break;
		}
	}


	/// <summary>
	/// Resets the enemy for reuse. rangeWarning depends on alphaWarning already being set on the
	/// component. The 180° Y turn faces the enemy down negative z until LookAt takes over in
	/// Warning.
	/// </summary>
	public override void Init (float speed, float rangeAttack, float rangeSlide, float speedSlide, float alphaZSlide)
	{
		this.speed = speed;
		this.rangeAttack = rangeAttack;
		rangeWarning = rangeAttack + alphaWarning;
		this.rangeSlide = rangeSlide;
		this.speedSlide = speedSlide;
		currentTimeSliding = 0;
		alphaTarget = Vector3.forward * alphaZSlide;
		SetStatus(EnemyStatus.Standing);
		this.transform.localRotation = Quaternion.Euler (new Vector3 (0, 180, 0));
		currentEnemyDetectScore = EnemyDetectScore.None;
		SetAnimationSpeed (1);
		if (warningObjectController != null) {
			warningObjectController.EnableWarningObject(false);
		}
		// Assigning through sharedMaterial changes the material that every renderer using it
		// shares, so all of those enemies show the texture picked by teamBController's
		// indexTexture.
		myRenderer.sharedMaterial.mainTexture = textures [GameManager.instance.teamBController.indexTexture];
		myLoDRenderer.sharedMaterial.mainTexture = textures [GameManager.instance.teamBController.indexTexture];
	}

	/// <summary>
	/// Spawns the warning marker only once per enemy; the enemy keeps it and reuses it afterwards.
	/// </summary>
	public override void SetWarningObject ()
	{
		if (warningObjectController == null) {
			this.warningObjectController = GuiManager.instance.mainUIController.SpawnWarningObjectController(RProject.Warning.Exclamation);
			this.warningObjectController.EnableWarningObject(false);
		}
	}
	public void Behit (BallController ballController)
	{
		// The guard keeps repeated hits from re-entering BeHit. Stopping the animation leaves the
		// enemy still until Init plays the idle again.
		if (currentStatus != EnemyStatus.BeHit) {
			SetStatus(EnemyStatus.BeHit);
			anim.Stop();
		}
	}
	public bool isAlive ()
	{
		if (currentStatus != EnemyStatus.BeHit && currentStatus != EnemyStatus.Dead) {
			return true;
		}
		return false;
	}
	
	#region ======================================== override CharactorController =================================================
	/// <summary>
	/// Saves the status before switching to Pause so that Resume can restore it; animation speed 0
	/// freezes every clip in place.
	/// </summary>
	public override void Pause ()
	{
		base.Pause();
		beforStop = currentStatus;
		SetStatus(EnemyStatus.Pause);
		SetAnimationSpeed(0);
	}
	
	public override void Resume ()
	{
		base.Resume();
		SetStatus(beforStop);
		SetAnimationSpeed(1);
	}
	#endregion

	public void SetAnimationSpeed (float speed)
	{
		// Goes through every AnimationState of the component, so all clips share the same speed.
		foreach (AnimationState item in anim)
		{
			item.speed = speed;
		}
	}
}
