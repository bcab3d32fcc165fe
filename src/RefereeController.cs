/*
 * A referee character grades how closely the player passes it, pays that grade out once, and
 * drives its animation from a status field. Each frame it may upgrade the grade from the player's
 * offset, pays it through GameManager once the player's z reaches the referee's, then asks the
 * team B controller to despawn it once the player is 8 units ahead. SetStatus reports each status
 * to GameManager and then calls SetAnim. Pause saves the status so Resume can restore it.
 */
using System;
using FileHelpers;
using RProject;
using UnityEngine;

public class RefereeController : CharacterController
{
    public RefereeStatus currentStatus;
    public Animation anim;
    public EnemyDetectScore currentEnemyDetectScore;
    public float rangePerfect;
    public float rangeGood;
    public float angle;
    /// <summary>
    /// Status saved by Pause and restored by Resume.
    /// </summary>
    RefereeStatus beforStop;

    private void Start()
    {

    }

    void Update()
    {
        // Grading runs before payout, so a grade reached this frame is paid if the player has also
        // passed in the same frame.
        DetectScore();
        PlusScoreForPlayer();
        AutoDespawn();
    }

    void DetectScore()
    {
        Vector3 pos = SingletonMono<GameManager>.instance.mainCharacterController.playerController.transform.position - transform.position;
        switch (currentEnemyDetectScore)
        {
            case EnemyDetectScore.None:
                // The player must be on the referee's world −Z side, within angle degrees of −Z.
                // Grades only climb one step per frame. With rangeGood 5, rangePerfect 2 and angle
                // 30, a player 4 units straight along −Z gives Good, and a later frame at 1.5
                // units gives Perfect.
                if (pos.magnitude <= rangeGood && Vector3.Angle(pos, -Vector3.forward) <= angle)
                {
                    currentEnemyDetectScore = EnemyDetectScore.Good;
                }
                break;
            case EnemyDetectScore.Good:
                if (pos.magnitude <= rangePerfect && Vector3.Angle(pos, -Vector3.forward) <= angle)
                {
                    currentEnemyDetectScore = EnemyDetectScore.Perfect;
                }
                break;
            case EnemyDetectScore.Perfect:
                break;
            case EnemyDetectScore.Done:
                break;
        }

    }

    void PlusScoreForPlayer()
    {
        if (SingletonMono<GameManager>.instance.mainCharacterController.PlayerAlive())
        {
            // Payout happens once the player's z is equal to or beyond the referee's z, and only
            // while the player is alive.
            if (transform.position.z <= SingletonMono<GameManager>.instance.mainCharacterController.playerController.transform.position.z)
            {
                switch (currentEnemyDetectScore)
                {
                    case EnemyDetectScore.None:
                        break;
                    case EnemyDetectScore.Good:
                        SingletonMono<GameManager>.instance.PlayerPlusScore(currentEnemyDetectScore);
                        // Latching to Done means PlayerPlusScore is called at most once until Init
                        // resets the grade.
                        currentEnemyDetectScore = EnemyDetectScore.Done;
                        break;
                    case EnemyDetectScore.Perfect:
                        SingletonMono<GameManager>.instance.PlayerPlusScore(currentEnemyDetectScore);
                        currentEnemyDetectScore = EnemyDetectScore.Done;
                        break;
                    case EnemyDetectScore.Done:
                        break;
                }
            }
        }
    }

    void AutoDespawn()
    {
        // With the referee at z = 10, despawn is requested once the player's z exceeds 18.
        if (SingletonMono<GameManager>.instance.mainCharacterController.playerController.transform.position.z > transform.position.z + 8f)
        {
            SingletonMono<GameManager>.instance.teamBController.DespawnReferee(this);
        }
    }

    private void OnDrawGizmos()
    {
        Gizmos.color = Color.blue;
        Gizmos.DrawWireSphere(transform.position, rangeGood);
        Gizmos.color = Color.cyan;
        Gizmos.DrawWireSphere(transform.position, rangePerfect);
    }
    #region ---STATUS---
    /// <summary>
    /// The movement parameters are ignored. Resetting to Standing and None lets a reused referee
    /// score again.
    /// </summary>
    public override void Init(float speed, float rangeAttack, float rangeSlide, float speedSlide, float alphaZSlide)
    {
        SetStatus(RefereeStatus.Standing);
        currentEnemyDetectScore = EnemyDetectScore.None;
    }

    /// <summary>
    /// A penalty only knocks the referee down from Standing. It is ignored in every other status.
    /// </summary>
    public void PlayerAmercement()
    {
        if (currentStatus == RefereeStatus.Standing)
            SetStatus(RefereeStatus.Fall);
    }

    public void SetStatus(RefereeStatus status)
    {
        currentStatus = status;
        switch (currentStatus)
        {
            case RefereeStatus.None:
                break;
            case RefereeStatus.Standing:
                SingletonMono<GameManager>.instance.SetAllStatus(AllStatus.RefereeIdle);
                break;
            case RefereeStatus.Fall:
                SingletonMono<GameManager>.instance.SetAllStatus(AllStatus.RefereeFall);
                break;
            case RefereeStatus.Amerce:
                SingletonMono<GameManager>.instance.SetAllStatus(AllStatus.RefereeAmerce);
                break;
            // Pause is not reported to GameManager. SetAnim has no Pause case, so the current clip
            // stays and is frozen by SetAnimationSpeed.
            case RefereeStatus.Pause:
                break;

            case RefereeStatus.Toot:
                SingletonMono<GameManager>.instance.SetAllStatus(AllStatus.RefereeToot);
                break;
        }
        SetAnim();
    }

    public void SetAnim()
    {
        switch (currentStatus)
        {
            case RefereeStatus.Standing:
                // The integer Range excludes its maximum, so this picks Idle_01 to Idle_03.
                int randomStanding = UnityEngine.Random.Range(1, 4);
                string animStanding = "Referee01_Idle_0" + randomStanding;
                anim.wrapMode = WrapMode.Loop;
                anim.CrossFadeQueued(animStanding, 0f, QueueMode.PlayNow);
                break;
            case RefereeStatus.Fall:
                anim.wrapMode = WrapMode.Default;
                anim.CrossFadeQueued("Referee01_Te_01", 0.1f, QueueMode.PlayNow);
                break;
            case RefereeStatus.Amerce:
                anim.wrapMode = WrapMode.Default;
                anim.CrossFadeQueued("Referee01_Phatthedo_01", 0.1f, QueueMode.PlayNow);
                break;

        }
    }

    /// <summary>
    /// Only the end of Fall leads on, to Amerce. The other statuses stay where they are.
    /// </summary>
    void FinishAnim(RefereeStatus status)
    {
        switch (status)
        {
            case RefereeStatus.Standing:
                break;
            case RefereeStatus.Fall:
                SetStatus(RefereeStatus.Amerce);
                break;
            case RefereeStatus.Amerce:
                break;
            case RefereeStatus.Pause:
                break;
        }
    }

    /// <summary>
    /// Revet is called on the main character before switching to Toot. SetAnim has no Toot case, so
    /// the animation is left unchanged.
    /// </summary>
    void Toot()
    {
        SingletonMono<GameManager>.instance.mainCharacterController.Revet();
        SetStatus(RefereeStatus.Toot);
    }



    public override void Pause()
    {
        base.Pause();
        // The status must be saved before SetStatus overwrites currentStatus.
        beforStop = currentStatus;
        SetStatus(RefereeStatus.Pause);
        SetAnimationSpeed(0f);
    }

    public override void Resume()
    {
        base.Resume();
        // Restoring through SetStatus reports the status to GameManager again and restarts its
        // animation. Standing picks a new random idle.
        SetStatus(beforStop);
        SetAnimationSpeed(1f);
    }

    public void SetAnimationSpeed(float speed)
    {
        // Setting the speed on every clip's state freezes or resumes whatever is playing or
        // queued.
        foreach (AnimationState state in anim)
        {
            state.speed = speed;
        }
    }

    #endregion
}
