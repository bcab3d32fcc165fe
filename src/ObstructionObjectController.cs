/*
 * Grades how closely the player passes this obstacle and pays points once. Each frame DetectScore
 * can raise the grade from None to Good within rangeGood and from Good to Perfect within
 * rangePerfect, in both cases only while the player lies within angle degrees of the obstacle's -z
 * direction. PlusScoreForPlayer then, while the player is alive and has reached the obstacle's z,
 * pays a Good or Perfect grade and locks it at Done.
 */
using UnityEngine;
using RProject;

public class ObstructionObjectController : MonoBehaviour
{
    public EnemyDetectScore currentEnemyDetectScore;
    public float rangeGood;
    public float rangePerfect;
    public float angle;

    /// <summary>
    /// Resets the grade so the obstacle can score again.
    /// </summary>
    public void Init()
    {
        currentEnemyDetectScore = EnemyDetectScore.None;
    }

    void Start ()
	{
		
	}
	
	void Update ()
	{
        DetectScore();
	    PlusScoreForPlayer();
	}

    void DetectScore()
    {
        Vector3 vitri = SingletonMono<GameManager>.instance.mainCharacterController.playerController.transform.position - transform.position;
        switch (currentEnemyDetectScore)
        {
            case EnemyDetectScore.None:
               // The grade rises at most one step per frame, so a player already close enough for
               // Perfect passes through Good for one frame first.
               if (vitri.magnitude <= rangeGood && Vector3.Angle(vitri, -Vector3.forward)<=angle)
               {
                   currentEnemyDetectScore = EnemyDetectScore.Good;
               }
                
            break;
            case EnemyDetectScore.Good:
                if (vitri.magnitude <= rangePerfect && Vector3.Angle(vitri,-Vector3.forward)<=angle)
                {
                    currentEnemyDetectScore = EnemyDetectScore.Perfect;
                }
                
            break;
            case EnemyDetectScore.Perfect:
            break;
            case EnemyDetectScore.Done:
            break;
            default:
            break;
        }
    }

    void PlusScoreForPlayer()
    {
        if (SingletonMono<GameManager>.instance.mainCharacterController.PlayerAlive())
        {
            // Example: rangeGood 3, rangePerfect 1.5, angle 30; a player 2 units away on the -z
            // side is Good, at 1 unit becomes Perfect, and is paid once its z reaches the
            // obstacle's.
            if (transform.position.z <= SingletonMono<GameManager>.instance.mainCharacterController.playerController.transform.position.z)
            {
                switch (currentEnemyDetectScore)
                {
                    case EnemyDetectScore.None:
                        break;
                    case EnemyDetectScore.Good:
                        SingletonMono<GameManager>.instance.PlayerPlusScore(currentEnemyDetectScore);
                        currentEnemyDetectScore = EnemyDetectScore.Done;
                        break;
                    case EnemyDetectScore.Perfect:
                        SingletonMono<GameManager>.instance.PlayerPlusScore(currentEnemyDetectScore);
                        currentEnemyDetectScore = EnemyDetectScore.Done;
                        break;
                    case EnemyDetectScore.Done:
                        break;
                    default:
                        break;
                }
            }
        }

    }

    void OnDrawGizmos()
    {
        // Editor gizmos: blue for the Good range, cyan for the Perfect range.
        Gizmos.color= Color.blue;
        Gizmos.DrawWireSphere(transform.position,rangeGood);
        Gizmos.color = Color.cyan;
        Gizmos.DrawWireSphere(transform.position,rangePerfect);
    }


   
}
