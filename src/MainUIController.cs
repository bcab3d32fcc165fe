/*
 * Runs the in-game HUD: player and enemy scores, boost-aware score popups, the startup and
 * time-out labels, a sprite that follows the ball, and the swipe trail. Score setters and
 * SetTimePlay raise ScoreChange and TimeChange, which other views subscribe to. SetTrailPosition
 * collects trail points in UI units and CleanPosList clears them. GetHeightOfTrail reduces them to
 * two signed heights. Escape pauses the game and asks whether to quit.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
using RProject;
using Holoville.HOTween;

public class MainUIController : MonoBehaviour
{
	private int _playerScore;
	/// <summary>
	/// Every assignment raises ScoreChange, even when the value does not change.
	/// </summary>
	private int playerScore
	{
		get
		{
			return _playerScore;
		}
		set
		{
			_playerScore = value;
			if (ScoreChange != null)
			{
				ScoreChange();
			}
		}
	}
	private int _enemyScore;
	private int enemyScore
	{
		get
		{
			return _enemyScore;
		}
		set
		{
			_enemyScore = value;
			if (ScoreChange != null)
			{
				ScoreChange();
			}
		}
	}
	
	public float timePlayGame;
	
	public TrailRenderer trailRenderer;
	public UILabel lblTypeScore;
	public UILabel lblTypeGoalScore;
	public UILabel lblTimeStartup;
	public GameObject goTimeTimeOut;
	public WarningController warningController;
	public UISprite ball;
	public UILabel tapToContinue;
	
	[HideInInspector]
	public event Action ScoreChange;
	[HideInInspector]
	public event Action TimeChange;
	private List<Vector3> listPosition = new List<Vector3>(); 

	/// <summary>
	/// Starts with no trail points and with the startup label, ball sprite and tap prompt hidden.
	/// </summary>
	void Awake()
	{
		CleanPosList();
		EnableTimeStartup(false);
		EnableBall(false);
		EnableTapToContinue(false);
	}
	
	void Update()
	{
		if (Input.GetKeyDown(KeyCode.Escape))
		{
			SingletonMono<GameManager>.instance.SetStatus(GameStatus.Pause);
			// Accepting quits the application; declining resumes the paused game.
			SingletonMono<NoticeViewController>.instance.ShowMe(RMessageType.Question, "Quit game", "Do you want to quit game?",
				delegate()
				{
					Application.Quit();
				},
				delegate()
				{
					SingletonMono<GameManager>.instance.Resume();
				});
		}
		UpdateBall();
	}
	
	private void UpdateBall()
	{
		if (ball.active)
		{
			// Projects the ball collider's world position to the screen with the gameplay camera,
			// then back into world space with the UI camera, so the sprite lies over the ball. z
			// is zeroed to keep it on the UI plane.
			Vector3 _p0 = SingletonMono<GameManager>.instance.mainCharacterController.cameraController._camera.camera.WorldToScreenPoint(SingletonMono<GameManager>.instance.mainCharacterController.playerController.ballController.myCollider.transform.position);
			_p0 = SingletonMono<GuiManager>.instance.uICamera.camera.ScreenToWorldPoint(_p0);
			_p0.z = 0;
			ball.transform.position = _p0;
		}
	}
	
	public void EnableBall(bool value)
	{
		ball.gameObject.SetActiveRecursively(value);
	}
	
	public void EnableTapToContinue(bool value)
	{
		tapToContinue.gameObject.SetActiveRecursively(value);
	}
	
	#region OnClick buttons
	public void OnClick()
	{
		// Dispatches on the name of the object NGUI last selected; any other name is ignored.
		switch (UICamera.selectedObject.name)
		{
			case "Revive":
			{
				SingletonMono<GameManager>.instance.PlayerReplay();
				DefaultScore();
				break;
			}
			case "ResetScore":
			{
				DefaultScore();
				break;
			}
			case "Exit":
			{
				Application.Quit();
				break;
			}
		}
	}
	#endregion OnClick buttons
	
	public void DefaultScore()
	{
		// Each assignment raises ScoreChange, so a reset fires it twice.
		playerScore = 0;
		enemyScore = 0;
	}
	
	#region score Process
	public void PlayerWinOrLose(bool isWin)
	{
		if (isWin)
		{
			playerScore ++;
		}
		else
		{
			enemyScore ++;
		}
	}
	
	public void PlayerPlusScore(EnemyDetectScore currentEnemyDetectScore, GameScoreStatus scoreStatus, ItemType itemBoot)
	{
		Dictionary<EnemyDetectScore, int> dic = SingletonMono<GameManager>.instance.dicScoreDefine;
		int thisScore = 0;
		// A detection missing from dicScoreDefine is worth 1.
		if (dic.ContainsKey(currentEnemyDetectScore))
		{
			thisScore = dic[currentEnemyDetectScore];
		}
		else
		{
			thisScore = 1;
		}
		int extraScore = 0;
		// ExtraScore doubles pass scores (Good, Perfect) and FireBall doubles goal scores
		// (GoalGood, GoalPerfect); other boosts add nothing.
		switch (itemBoot)
		{
			case ItemType.HardMode:
			{
				break;
			}
			case ItemType.ExtraScore:
			{
				if (currentEnemyDetectScore == EnemyDetectScore.Good || currentEnemyDetectScore == EnemyDetectScore.Perfect)
				{
					extraScore = thisScore;
				}
				break;
			}
			case ItemType.FireBall:
			{
				if (currentEnemyDetectScore == EnemyDetectScore.GoalGood || currentEnemyDetectScore == EnemyDetectScore.GoalPerfect)
				{
					extraScore = thisScore;
				}
				break;
			}
			case ItemType.Shield:
			{
				break;
			}
		}
		thisScore += extraScore;
		switch (currentEnemyDetectScore)
		{
			case EnemyDetectScore.None:
			{
				break;
			}
			case EnemyDetectScore.Good:
			{
				// Points added are multiplied by the scoreStatus enum value, while the label shows
				// the unmultiplied amount. For example, Perfect defined as 3 with ExtraScore shows
				// +6, and with a scoreStatus of value 2 adds 12.
				playerScore += thisScore * (int)scoreStatus;
				this.lblTypeScore.text = "Pass +" + thisScore;
				this.lblTypeScore.color = Color.white;
				break;
			}
			case EnemyDetectScore.Perfect:
			{
				playerScore += thisScore * (int)scoreStatus;
				this.lblTypeScore.text = "Near Miss +" + thisScore;
				this.lblTypeScore.color = Color.yellow;
				break;
			}
			case EnemyDetectScore.GoalGood:
			{
				playerScore += thisScore * (int)scoreStatus;
				this.lblTypeGoalScore.text = "Wonderful +" + thisScore;
				this.lblTypeGoalScore.color = Color.white;
				break;
			}
			case EnemyDetectScore.GoalPerfect:
			{
				playerScore += thisScore * (int)scoreStatus;
				this.lblTypeGoalScore.text = "Perfect +" + thisScore;
				this.lblTypeGoalScore.color = Color.yellow;
				break;
			}
			case EnemyDetectScore.Done:
			{
				break;
			}
		}
		switch (currentEnemyDetectScore)
		{
			case EnemyDetectScore.None:
			{
				break;
			}
			case EnemyDetectScore.Good:
			case EnemyDetectScore.Perfect:
			{
				// Pass labels restart their alpha, scale and position tweens, which must all be
				// present. Goal labels below re-enable and restart every tweener on the label.
				this.lblTypeScore.gameObject.GetComponent<TweenAlpha>().ResetToBeginning();
				this.lblTypeScore.gameObject.GetComponent<TweenAlpha>().Play();
				this.lblTypeScore.gameObject.GetComponent<TweenScale>().ResetToBeginning();
				this.lblTypeScore.gameObject.GetComponent<TweenScale>().Play();
				this.lblTypeScore.gameObject.GetComponent<TweenPosition>().ResetToBeginning();
				this.lblTypeScore.gameObject.GetComponent<TweenPosition>().Play();
				break;
			}
			case EnemyDetectScore.GoalGood:
			case EnemyDetectScore.GoalPerfect:
			{
				UITweener[] arrTween = lblTypeGoalScore.gameObject.GetComponents<UITweener>();
				foreach (UITweener tweener in arrTween)
				{
					tweener.enabled = true;
					tweener.ResetToBeginning();
					tweener.Play();
				}
				break;
			}
			case EnemyDetectScore.Done:
			{
				break;
			}
		}
	}
	
	public void EnemyPlusScore(int score)
	{
		// Raises ScoreChange through the property setter like the other score changes.
		enemyScore += score;
	}
	#endregion score Process
	
	#region trail
	
	public void CleanPosList()
	{
		listPosition.Clear();
	}
	
	public void SetTrailPosition(Vector2 pos)
	{
		// Converts a screen pixel position into UI root units centred on the screen: offset by
		// half the screen size, divide by Screen.height, then scale by manualHeight. With a
		// 480x800 screen and a manual height of 960, (480, 800) becomes (288, 480), and z becomes
		// 1.2.
		Vector3 posTrail = new Vector3(pos.x - Screen.width/2, pos.y - Screen.height/2, 1);
		posTrail = posTrail/Screen.height * SingletonMono<GuiManager>.instance.manualHeight;
		listPosition.Add(posTrail);
		this.trailRenderer.transform.localPosition = posTrail;
	}
	
	//so sanh pos cua 3 vi tri de lay do cao day hoac trung binh quai bong
	public List<Vector2> GetHeightOfTrail()
	{
		List<Vector2> list = new List<Vector2>();
		//lay huong cua tia
		Vector3 dirTrail = listPosition[listPosition.Count-1] - listPosition[0];
		Vector2 tStart = new Vector2(listPosition[0].x, listPosition[0].y);
		Vector2 tEnd = new Vector2(listPosition[listPosition.Count-1].x, listPosition[listPosition.Count-1].y);
		Vector2 tHeight = new Vector2();
		
		int tLeftRight = 0;
		// A point left of the start-to-end chord counts +1; a point on or right of it counts -1.
		for (int i=0;i<listPosition.Count;i++)
		{
			Vector2 tPoint = new Vector2(listPosition[i].x, listPosition[i].y);
			if (isLeft(tStart, tEnd, tPoint))
			{
				tLeftRight ++;
			}
			else
			{
				tLeftRight --;
			}
		}
		
		int tIndex = listPosition.Count / 4;
		// The cross product's magnitude equals chord length times the sampled point's distance
		// from the chord. For example, chord (100, 0) and point (25, 40) give 4000, so y is about
		// 0.167.
		Vector3 v = Vector3.Cross(dirTrail, (listPosition[tIndex]-listPosition[0]));
		tHeight.y = v.magnitude / 24000;
		tHeight.x = (float)1/3;
		// More points on the left, or a tie, makes the height negative; otherwise it is positive.
		if (tLeftRight >= 0)
		{
			tHeight.y = -System.Math.Abs(tHeight.y);
		}
		else
		{
			tHeight.y = System.Math.Abs(tHeight.y);
		}
		list.Add(tHeight);
		// The second sample is taken at the middle of the list and reported at x = 2/3, like the
		// first at 1/3.
		tIndex = listPosition.Count * 2 / 4;
		v = Vector3.Cross(dirTrail, (listPosition[tIndex]-listPosition[0]));
		tHeight.y = v.magnitude / 24000;
		tHeight.x = (float)2/3;
		if (tLeftRight >= 0)
		{
			tHeight.y = -System.Math.Abs(tHeight.y);
		}
		else
		{
			tHeight.y = System.Math.Abs(tHeight.y);
		}
		list.Add(tHeight);
		
		return list;
	}
	
	private bool isLeft(Vector2 start, Vector2 end, Vector2 point)
	{
	    // Sign of the 2D cross product: a positive value means the point lies counterclockwise of
	    // start-to-end, which is the left side with y pointing up.
	    float  f = (end.x - start.x) * (point.y - start.y) - (end.y - start.y) * (point.x - start.x);
	    return f > 0 ? true : false;
	}
	
	#endregion trail
	
	public void SetTimeStartup(float time)
	{
		// The startup countdown shows Ready until the time drops below 0.25, then Go.
		if (time >= 0.25f)
		{
			this.lblTimeStartup.text = "Ready";
		}
		else
		{
			this.lblTimeStartup.text = "Go";
		}
	}
	
	public void EnableTimeStartup(bool value)
	{
		this.lblTimeStartup.gameObject.SetActiveRecursively(value);
		if (value)
		{
			// Restarting the scale tween on each enable replays the pop-in animation.
			lblTimeStartup.gameObject.GetComponent<TweenScale>().ResetToBeginning();
			lblTimeStartup.gameObject.GetComponent<TweenScale>().Play();
		}
	}
	
	public void SetTimePlay(float time)
	{
		// Stored here, but BoostIngameViewController's TimeChange handler reads its times from
		// GameManager.
		timePlayGame = time;
		if (TimeChange != null)
		{
			TimeChange();
		}
	}
	
	public void EnableTimeTimeOut(bool value)
	{
		// Acts only when the state changes, so repeated calls with the same value do not restart
		// the tweens.
		if (goTimeTimeOut.active != value)
		{
			goTimeTimeOut.SetActiveRecursively(value);
			if (value)
			{
				UITweener[] arrTween = goTimeTimeOut.GetComponentsInChildren<UITweener>();
				foreach (UITweener tween in arrTween)
				{
					tween.ResetToBeginning();
					tween.Play();
				}
			}
		}
	}
	
	public WarningObjectController SpawnWarningObjectController(Warning warning)
	{
		return warningController.SpawnWarnigObject(warning);
	}
	
	public int GetPlayerScore()
	{
		return playerScore;
	}
}
