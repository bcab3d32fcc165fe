/*
 * Runs the ball as a state machine kept in currentStatus and stepped each frame in Update. While
 * Normal it rides with the player at full speed. KickDone detaches it and switches to MoveRoute,
 * where it is placed along the shared GameManager route while its speed falls linearly from
 * maxSpeed to minSpeed. Near the route's end it is handed to the rigidbody as MovePhysic, and
 * BallForwardEvent collisions then call EnterEnemy, MoveOnGround or LoseLoseLose; Goal and Lose
 * are exclusive end states, each reported once to GameManager. SetOptionAfterKick supplies the
 * route's control points, and Pause and Resume freeze and restore the status, rigidbody velocities
 * and animation speed.
 */
using UnityEngine;
using System.Collections.Generic;
using RProject;
using Holoville.HOTween;
using Holoville.HOTween.Core;

public class BallController : MonoBehaviour
{
    public Animation anim;
    public GameObject obj;
    public BallStatus currentStatus;
    public float timeLoseControl;
    public float maxSpeed;
    public float minSpeed;
    public float speed;
    private int lane;
    public Vector3 ballForwardAfterKick;
    public float timeTrail;
    public Collider myCollider;
    public BallForwardEvent ballForwardEvent;
    /// <summary>
    /// Fraction of the route already covered, from 0 to 1; it only advances in MoveRoute and is
    /// reset to 0 while the ball is Normal.
    /// </summary>
    private float routeFactor;
    private float time;
    private float aveSpeed;
    private float timeSpeed;
    private float speedPerMin;
    public AnimationCurve animationCurve = new AnimationCurve(new Keyframe(0, 0, 0, 1), new Keyframe(1, 1, 1, 0));
    private Tweener tweener;
    /// <summary>
    /// Status held before Pause so Resume can return to it.
    /// </summary>
    private BallStatus beforStop;
    /// <summary>
    /// Set once the forward ray finds a DetectBall collider, so the goal controller is told only
    /// once per shot; NormalControl clears it.
    /// </summary>
    public bool detected = false;
    /// <summary>
    /// Length of the goalkeeper detection ray, in world units.
    /// </summary>
    public float distance = 20.0f;
    private Vector3 saveVelocity;
    private Vector3 saveAngularVelocity;
    public ePositionCollider positionCollider;
    // Use this for initialization
    public void Init()
    {
        // Activates the object and its children, then starts in Normal at full speed so the next
        // kick begins at maxSpeed.
        this.gameObject.SetActiveRecursively(true);
        this.currentStatus = BallStatus.Normal;
        this.speed = this.maxSpeed;
    }
    public void SetAnim(PlayerStatus status)
    {
        // Cross-fades over 0.2 s into the clip for the player's status, queued to start after the
        // playing clips finish; the running and sidestep clips are skipped while the ball is on
        // its route, and FinishKick plays nothing.
        switch (status)
        {
            case PlayerStatus.Standing:
                this.anim.CrossFadeQueued("Player01@Player01_Thatvong_01", 0.2f, QueueMode.CompleteOthers);
                break;
            case PlayerStatus.Running:
                if (this.currentStatus != BallStatus.MoveRoute)
                {
                    this.anim.CrossFadeQueued("Player01@Player01_Chay_01", 0.2f, QueueMode.CompleteOthers);
                }
                break;
            case PlayerStatus.MovingLeft:
                if (this.currentStatus != BallStatus.MoveRoute)
                {
                    this.anim.CrossFadeQueued("Player01@Player01_QuaTrai_01", 0.2f, QueueMode.CompleteOthers);
                }
                break;
            case PlayerStatus.MovingRight:
                if (this.currentStatus != BallStatus.MoveRoute)
                {
                    this.anim.CrossFadeQueued("Player01@Player01_QuaPhai_01", 0.2f, QueueMode.CompleteOthers);
                }
                break;
            case PlayerStatus.Fall:
                this.anim.CrossFadeQueued("Player01@Player01_Bidonnga_01_Phai", 0.2f, QueueMode.CompleteOthers);
                break;
            case PlayerStatus.Kick:
                // The kick clip name ends with the player's indexKick, so an indexKick of 2
                // selects the clip whose name ends in _Sut_02.
                this.anim.CrossFadeQueued("Player01@Player01_Sut_0" + GameManager.instance.mainCharacterController.playerController.indexKick, 0.2f, QueueMode.CompleteOthers);
                break;
            case PlayerStatus.FinishKick:
                break;
            case PlayerStatus.Slide:
                this.anim.CrossFadeQueued("Player01@Player01_Truotte_01", 0.2f, QueueMode.CompleteOthers);
                break;
            case PlayerStatus.Amercement:
                this.anim.CrossFadeQueued("Player01@Player01_Dungtrongtai_01", 0.2f, QueueMode.CompleteOthers);
                break;
            case PlayerStatus.Revet:
                this.anim.CrossFadeQueued("Player01@Player01_DunglainhinTT_01", 0.2f, QueueMode.CompleteOthers);
                break;
            case PlayerStatus.LoseAmercement:
                this.anim.CrossFadeQueued("Player01@Player01_Thatvong_01", 0.2f, QueueMode.CompleteOthers);
                break;
        }
    }
    public void SetStatus(BallStatus status)
    {
        this.currentStatus = status;
    }
    public void KickDone(int lane)
    {
        // Starts the flight: the carried animation stops, the forward collider's local pose is
        // reset, and unparenting from the player lets Update set the world position from the
        // route. The lane argument is only stored.
        this.lane = lane;
        this.anim.Stop();
        this.ballForwardEvent.transform.localPosition = Vector3.zero;
        this.ballForwardEvent.transform.localScale = Vector3.one;
        this.currentStatus = BallStatus.MoveRoute;
        this.transform.parent = null;
    }
    // Update is called once per frame
    void Update()
    {
        switch (this.currentStatus)
        {
            case BallStatus.None:
                break;
            case BallStatus.Normal:
                // Holding routeFactor at 0 and speed at maxSpeed every frame while carried means
                // each kick starts from the route's beginning at full speed.
                this.routeFactor = 0;
                this.speed = this.maxSpeed;
                break;
            case BallStatus.MoveRoute:
                {
                    // These locals shadow the fields of the same names. At the average speed
                    // (max+min)/2 the route takes length/average seconds, and spreading the speed
                    // drop over that time brings the ball to minSpeed right at the route's end:
                    // max 30, min 10 and length 40 give average 20, 2 s, and a drop of 10 per
                    // second.
                    float aveSpeed = (this.maxSpeed + this.minSpeed) / 2;
                    float time = GameManager.instance.rRoute.GetLength() / aveSpeed;
                    float speedPerMin = (this.maxSpeed - this.minSpeed) / time;
                    this.speed -= speedPerMin * Time.deltaTime;
                    // Frames past the computed time would push speed below minSpeed; the clamp
                    // holds it there.
                    if (this.speed < this.minSpeed)
                    {
                        this.speed = this.minSpeed;
                    }
                    // Distance this frame divided by route length gives the fraction to add; at
                    // speed 20 and length 40, a 0.05 s frame adds 0.025.
                    this.routeFactor += Time.deltaTime * this.speed / GameManager.instance.rRoute.GetLength();
                    this.routeFactor = Mathf.Clamp01(this.routeFactor);
                    // The last 5% of the route is left to physics: the rigidbody turns dynamic
                    // with gravity and gets a forward push scaled by the current speed, and the
                    // status moves to MovePhysic so this branch stops running.
                    if (this.routeFactor < 0.95f)
                    {
                        this.transform.position = GameManager.instance.rRoute.GetPositionOnRoute(this.routeFactor);
                        this.transform.rotation = GameManager.instance.rRoute.GetOrientationOnRoute(this.routeFactor);
                    }
                    else
                    {
                        this.myCollider.gameObject.rigidbody.isKinematic = false;
                        this.myCollider.gameObject.rigidbody.useGravity = true;
                        this.myCollider.gameObject.rigidbody.AddForce(this.transform.forward * this.speed * 100);
                        this.currentStatus = BallStatus.MovePhysic;
                    }
                    // The goalkeeper ray is cast every frame during both the route and physics
                    // stages.
                    this.RayHitGoalKeeper();
                }
                break;
            case BallStatus.MovePhysic:
                this.RayHitGoalKeeper();
                break;
            case BallStatus.MoveOnGround:
                // The time field, set to 0 by NormalControl and untouched by MoveRoute's local of
                // the same name, counts seconds on the ground; one second of rolling ends the shot
                // as a loss.
                this.time += Time.deltaTime;
                if (this.time >= 1)
                {
                    LoseLoseLose();
                }
                break;
            case BallStatus.Goal:
                this.time += Time.deltaTime;
                if (this.time >= 3)
                {
                }
                break;
            case BallStatus.Lose:
                this.time += Time.deltaTime;
                if (this.time >= 3)
                {
                }
                break;
            case BallStatus.Pause:
                break;
        }
    }
    void NormalControl()
    {
        // Returns the ball to the player's feet: reparented under the player controller with
        // zeroed local pose, collider reset, rigidbody kinematic without gravity, animation
        // playing and ray detection re-armed. EnterEnemy and PlayerRevive both go through here.
        this.time = 0;
        this.transform.parent = GameManager.instance.mainCharacterController.playerController.transform;
        this.transform.localPosition = Vector3.zero;
        this.transform.localRotation = Quaternion.identity;
        this.obj.transform.localScale = Vector3.one;
        this.anim.Play();
        this.currentStatus = BallStatus.Normal;
        this.myCollider.transform.localPosition = Vector3.zero;
        this.myCollider.transform.localRotation = Quaternion.identity;
        this.myCollider.gameObject.rigidbody.isKinematic = true;
        this.myCollider.gameObject.rigidbody.useGravity = false;
        this.detected = false;
    }
    public void EnterEnemy(EnemyController enemy)
    {
        // An enemy hit takes the ball back to the player first, then lets the enemy react to this
        // ball.
        NormalControl();
        enemy.Behit(this);
    }
    public void SetOptionAfterKick(Vector3 positionHit, List<Vector2> values)
    {
        // Builds the route's control points: the forward collider's current position, one point
        // per value, then positionHit. Each value's x is the fraction along the straight line to
        // positionHit and its y a world-X offset, so start (0,0,0), hit (0,0,10) and value (0.5,
        // 2) give (2,0,5).
        List<Vector3> positions = new List<Vector3>();
        positions.Add(this.ballForwardEvent.transform.position);
        foreach (var v in values)
        {
            Vector3 position = Vector3.Lerp(this.ballForwardEvent.transform.position, positionHit, v.x) + new Vector3(v.y, 0f, 0f);
            positions.Add(position);
        }
        positions.Add(positionHit);
        GameManager.instance.rRoute.SetOption(positions);
        // A zero hit point still sets the route but leaves ballForwardAfterKick at its previous
        // direction.
        if (positionHit == Vector3.zero)
        {
            return;
        }
        this.ballForwardAfterKick = (positionHit - this.ballForwardEvent.transform.position).normalized;
    }
    public void MoveOnGround()
    {
        // Only a ball already under physics starts the ground timer; ground contacts during the
        // route or after a goal or loss are ignored.
        if (this.currentStatus == BallStatus.MovePhysic)
        {
            SetStatus(BallStatus.MoveOnGround);
        }
    }
    public void GoalGoalGoal()
    {
        // Goal and Lose exclude each other and repeat calls are ignored, so GameManager hears
        // PlayerGoal or PlayerLose at most once per shot.
        if (this.currentStatus != BallStatus.Goal && this.currentStatus != BallStatus.Lose)
        {
            this.currentStatus = BallStatus.Goal;
            GameManager.instance.PlayerGoal();
        }
    }
    public void LoseLoseLose()
    {
        // Reports a loss only if neither end state has been reached yet.
        if (this.currentStatus != BallStatus.Lose && this.currentStatus != BallStatus.Goal)
        {
            this.currentStatus = BallStatus.Lose;
            GameManager.instance.PlayerLose();
        }
    }
    public void PlayerRevive()
    {
        NormalControl();
    }
    public void Pause()
    {
        // Remembers the status, stops the rigidbody for the states where physics drives the ball,
        // then freezes the animation; Update does nothing while the status is Pause.
        this.beforStop = this.currentStatus;
        if (this.currentStatus == BallStatus.MovePhysic || this.currentStatus == BallStatus.MoveOnGround || this.currentStatus == BallStatus.Goal || this.currentStatus == BallStatus.Lose)
        {
        
            // The velocities are kept so Resume can restore them with VelocityChange, which
            // ignores mass; they are read before the body turns kinematic and stops.
            this.saveVelocity = this.myCollider.gameObject.rigidbody.velocity;
            this.saveAngularVelocity = this.myCollider.gameObject.rigidbody.angularVelocity;
            this.myCollider.gameObject.rigidbody.isKinematic = true;
        }
        this.SetStatus(BallStatus.Pause);
        SetAnimationSpeed(0f);
    }
    public void Resume(float speed)
    {
        // Undoes Pause: for the same four states the body turns dynamic again and the saved linear
        // and angular velocities are applied at once, then the earlier status and the given
        // animation speed come back.
        if (this.beforStop == BallStatus.MovePhysic || this.beforStop == BallStatus.MoveOnGround|| this.beforStop == BallStatus.Goal || this.beforStop == BallStatus.Lose)
        {
			this.myCollider.gameObject.rigidbody.isKinematic = false;
            this.myCollider.gameObject.rigidbody.AddForce(this.saveVelocity, ForceMode.VelocityChange);
            this.myCollider.gameObject.rigidbody.AddTorque(this.saveAngularVelocity, ForceMode.VelocityChange);

        }
        this.SetStatus(this.beforStop);
        SetAnimationSpeed(speed);
    }
    public void SetAnimationSpeed(float speed)
    {
        // Applies one playback speed to every clip state of the animation; 0 freezes them.
        foreach (AnimationState state in this.anim)
        {
            state.speed = speed;
        }
    }
    private void RayHitGoalKeeper()
    {
        // Casts from the collider's position along the ball's forward direction up to distance; on
        // a DetectBall hit it sends the route's end point, factor 1, to the goal controller as the
        // ball's expected position.
        if (this.detected == false)
        {
            RaycastHit hit;

            Ray ray = new Ray(myCollider.transform.position, transform.forward);
            // Shown only in the editor's Scene view; it has no effect on the cast.
            Debug.DrawRay(myCollider.transform.position, transform.forward * distance);
            if (Physics.Raycast(ray, out hit, distance))
            {
                if (hit.collider.tag == "DetectBall")
                {
                    this.detected = true;
                    ePositionCollider positionCollider = hit.collider.gameObject.GetComponent<PositionCollider>().positionCollider;
                    Vector3 position = GameManager.instance.rRoute.GetPositionOnRoute(1f);
                    GameManager.instance.teamBController.goalController.SetPositionBallDetected(position);
                }
            }
        }
    }
}
