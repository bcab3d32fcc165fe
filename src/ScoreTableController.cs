/*
 * In-game score and timer panel. Start subscribes to the status, score and time events,
 * initialises the timer from GameManager.timePlay and draws the current score and time at once. It
 * also restarts child tweens in group 10. On Result or Menu it drops all three subscriptions and
 * destroys itself. The time handler shows the time-out warning once the remaining time falls below
 * timeAlert.
 */
using UnityEngine;
using System.Collections.Generic;
using RProject;

public class ScoreTableController : MonoBehaviour {

	public UILabel lbTeamScore1;
	public UILabel lbTeamScore2;
	public UILabel lbTeamName1;
	public UILabel lbTeamName2;
	public TimePlayController timePlayController;
	public GameObject obTimeOut;

	public int timeAlert = 30;
	
	// Use this for initialization
	void Start () {

		RProject.SingletonMono<GameManager>.instance.StatusChange += OnSttGameChange;
		RProject.SingletonMono<GuiManager>.instance.mainUIController.ScoreChange += OnScoreChange;
		RProject.SingletonMono<GuiManager>.instance.mainUIController.TimeChange += TimeChange;

		timePlayController.Init (SingletonMono<GameManager>.instance.timePlay);

		// Called directly so the labels hold current values before the first event arrives.
		OnScoreChange ();
		TimeChange ();

		UITweener[] tweeners = this.gameObject.GetComponentsInChildren<UITweener>();
		foreach (UITweener tweener in tweeners) {
			if (tweener.tweenGroup == 10) {
				tweener.ResetToBeginning ();
				tweener.Play ();
			}
		}
	}

	void OnSttGameChange(){
		switch (RProject.SingletonMono<GameManager>.instance.currentStatus){
		case RProject.GameStatus.Result:
		case RProject.GameStatus.Menu:
			RProject.SingletonMono<GameManager>.instance.StatusChange -= OnSttGameChange;
			RProject.SingletonMono<GuiManager>.instance.mainUIController.ScoreChange -= OnScoreChange;
			RProject.SingletonMono<GuiManager>.instance.mainUIController.TimeChange -= TimeChange;
			// Destroy takes effect at the end of the frame, unlike the DestroyImmediate used by
			// the pause and setting screens.
			if(this.gameObject!=null)GameObject.Destroy(this.gameObject);
			break;
		default:
			break;
		}
	}

	void OnScoreChange(){
		Dictionary<EnemyDetectScore, int> dicScore = RProject.SingletonMono<GameManager>.instance.dicScore;

		// Team one's score is GoalGood plus GoalPerfect, a missing key counting as 0; e.g. 3 and 2
		// show "5". Team two always shows 0.
		int total = 0;
		if (dicScore.ContainsKey(EnemyDetectScore.GoalGood)) {
			total = dicScore[EnemyDetectScore.GoalGood];
		}
		if (dicScore.ContainsKey(EnemyDetectScore.GoalPerfect)) {
			total += dicScore[EnemyDetectScore.GoalPerfect];
		}
		lbTeamScore1.text = "" + total;
		lbTeamScore2.text = "" + 0;
	}

	void TimeChange(){
		timePlayController.SetMin (SingletonMono<GuiManager>.instance.mainUIController.timePlayGame);
		// The active check means the warning is switched on only once; with timeAlert 30 it
		// appears as soon as timePlayGame drops below 30.
		if (SingletonMono<GuiManager>.instance.mainUIController.timePlayGame < timeAlert && !obTimeOut.active) {
			obTimeOut.SetActive (true);
		}
	}

	void PauseClick(){
		RProject.SingletonMono<GameManager>.instance.SetStatus(RProject.GameStatus.Pause);
		RProject.SingletonMono<GameManager>.instance.SetAllStatus(RProject.AllStatus.ButtonPause);
	}

	public void ShowMe(RProject.GameStatus parentStt){
		if(this.gameObject.active==false){
			this.gameObject.SetActive(true);
			obTimeOut.SetActive (false);
		}
	}
}
