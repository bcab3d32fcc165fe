/*
 * Drives the end-of-match result screen. ShowMe reads hit counts from GameManager and multiplies
 * them by configured point values, doubling them when a boost is active. It fills the labels,
 * submits the score when signed in and plays the tweens in group 0. HOTween then counts curScore
 * up to the current score; each step UpdateUI refreshes the label and the cup progress. When the
 * count reaches a new best score, the tweens in the other groups play. When the game leaves Result
 * status, the handler unsubscribes and destroys the UI.
 */
using UnityEngine;
using RProject;
using Holoville.HOTween;
public class ResultViewController : MonoBehaviour {
	/// <summary>
	/// The best score shown before this result; UpdateUI sets it to the new best once the new-best
	/// tweens have played, so they play only once per new record.
	/// </summary>
	public static int bestScoreOld;
	public GameObject goUI;
	public UILabel lbDate;
	public UILabel lbScore1;
	public UILabel lbScore2;
	public UISprite spFlagTeam1;
	public UILabel lbNameTeam1;
	public UISprite spFlagTeam2;
	public UILabel lbNameTeam2;
	public UILabel lbGoal;
	public UILabel lbPerfect;
	public UILabel lbGood;
	public UILabel lbGoalPoint;
	public UILabel lbPerfectPoint;
	public UILabel lbGoodPoint;
	public UILabel lbFinalScore;
	public UILabel lbBestScore;
	public UILabel lbBestScoreNew;

	public GameObject goX2;
	public UISprite spIconCup;
	public UISprite spIconCupNew;
	
	void Start()
	{ 
		SingletonMono<GameManager>.instance.StatusChange += OnSttGameChange;
	}

	void OnSttGameChange()
	{
		// Any status other than Result closes the screen, and unsubscribing first keeps later
		// status changes from reaching a destroyed UI.
		if(SingletonMono<GameManager>.instance.currentStatus != GameStatus.Result)
		{
			SingletonMono<GameManager>.instance.StatusChange -= OnSttGameChange;
			if(gameObject != null)
				DestroyImmediate(goUI);
			 
		}
	}
	[HideInInspector]
	public float curScore = -10;
	public void ShowMe(GameStatus parentStt)
	{
		curScore = -10;
		lbFinalScore.text = string.Empty;
		SingletonMono<TutorialManager>.instance.ResetStepTutorial();
		System.Collections.Generic.Dictionary<EnemyDetectScore,int> dic =  SingletonMono<GameManager>.instance.dicScore;
		System.Collections.Generic.Dictionary<EnemyDetectScore,int> dicConfig =  SingletonMono<GameManager>.instance.dicScoreDefine;
		System.Collections.Generic.List<ItemType> listBoot = SingletonMono<GameManager>.instance.GetListActiveBoot();
		lbDate.text = System.DateTime.Now.ToString("f");
		int sumPoint = 0;
		int sumS = 0;
		// Goal points are count times configured value for GoalGood plus GoalPerfect. For example,
		// 3 GoalGood at 10 and 1 GoalPerfect at 20 give 50 points and 4 goals, and FireBall makes
		// it 100. A key missing from either dictionary skips that category.
		if(dic.ContainsKey(EnemyDetectScore.GoalGood) && dicConfig.ContainsKey(EnemyDetectScore.GoalGood))
		{
			sumPoint = dic[EnemyDetectScore.GoalGood]*dicConfig[EnemyDetectScore.GoalGood];
			sumS = dic[EnemyDetectScore.GoalGood];
		}
		
		if(dic.ContainsKey(EnemyDetectScore.GoalPerfect) && dicConfig.ContainsKey(EnemyDetectScore.GoalPerfect))
		{
			sumPoint += dic[EnemyDetectScore.GoalPerfect]*dicConfig[EnemyDetectScore.GoalPerfect];
			sumS += dic[EnemyDetectScore.GoalPerfect];
		}



		if(listBoot.Contains(ItemType.FireBall))
		{
			sumPoint *=2;
		}

		lbGoal.text = "goal";
		lbGoalPoint.text = sumPoint.ToString();   
		lbScore1.text = sumS.ToString();
		lbScore2.text = "0";
		
		// The sums are reset for each category, and ExtraScore doubles Good and Perfect points
		// only when that category has data.
		sumPoint = 0;
		sumS = 0;
		if(dic.ContainsKey(EnemyDetectScore.Good) && dicConfig.ContainsKey(EnemyDetectScore.Good))
		{
			sumPoint = dic[EnemyDetectScore.Good]*dicConfig[EnemyDetectScore.Good];
			sumS = dic[EnemyDetectScore.Good];
			if(listBoot.Contains(ItemType.ExtraScore))
			{
				sumPoint *=2;
			}
		}
		lbGood.text = "Pass X "+sumS.ToString();
		lbGoodPoint.text = sumPoint.ToString();

		
		sumPoint = 0;
		sumS = 0;
		if(dic.ContainsKey(EnemyDetectScore.Perfect) && dicConfig.ContainsKey(EnemyDetectScore.Perfect))
		{
			sumPoint = dic[EnemyDetectScore.Perfect]*dicConfig[EnemyDetectScore.Perfect];
			sumS = dic[EnemyDetectScore.Perfect];
			if(listBoot.Contains(ItemType.ExtraScore))
			{
				sumPoint *=2;
			}
		}
		lbPerfect.text = "Near miss X "+sumS.ToString();
		lbPerfectPoint.text = sumPoint.ToString();

		lbBestScore.text = bestScoreOld.ToString();
		lbBestScoreNew.text = SingletonMono<GameManager>.instance.userData.bestScore.ToString();  
		// The x2 marker is only hidden here, never shown again, so it relies on being active in
		// the scene.
		if(SingletonMono<GameManager>.instance.scoreStatus != GameScoreStatus.Double)
		{
			goX2.SetActive(false);
		}
		if (PlayGameServices.isSignedIn ()) {
			SingletonMono<RSystem>.instance.gPRSManager.SubmitScore(SingletonMono<GameManager>.instance.currentScore);

			
		}

		// Tweens in group 0 play as soon as the screen opens; the other groups wait for a new best
		// score in UpdateUI.
		UITweener[] listTween = this.goUI.GetComponentsInChildren<UITweener>();
		foreach(UITweener aTween in listTween)
		{ 
			if (aTween.tweenGroup == 0)
			{ 
				aTween.enabled = true;
				aTween.ResetToBeginning();
				aTween.Play();
			}
		}
		// Counts curScore from -10 to the current score over 2.5 seconds; CompletePoint then
		// writes the exact final score.
		Holoville.HOTween.HOTween.To(this , 2.5f,new TweenParms().Prop("curScore",SingletonMono<GameManager>.instance.currentScore).OnUpdate(UpdateUI).OnComplete(CompletePoint));
	}
	
	void CompletePoint()
	{
		lbFinalScore.text = SingletonMono<GameManager>.instance.currentScore.ToString();
	}
	
	void UpdateUI()
	{ 
		// Ignores steps where the truncated value has passed the target score.
		if((int)curScore>SingletonMono<GameManager>.instance.currentScore )
		{return;}
		if(curScore >= 0)lbFinalScore.text = ((int)curScore).ToString();
		ShowEffCup((int)curScore);
		// This fires only when the count lands exactly on the current score and the stored best
		// differs from bestScoreOld.
		if((int)curScore == SingletonMono<GameManager>.instance.currentScore && bestScoreOld != SingletonMono<GameManager>.instance.userData.bestScore)
		{
			UITweener[] listTween = this.goUI.GetComponentsInChildren<UITweener>();
			foreach(UITweener aTween in listTween)
			{ 
				if (aTween.tweenGroup != 0)
				{ 
					aTween.enabled = true;
					aTween.ResetToBeginning();
					aTween.Play();
				}
			}
			bestScoreOld = SingletonMono<GameManager>.instance.userData.bestScore;
		}
		
	}
	
	void ShowEffCup(int score)
	{ 


		// An empty icon name means no cup for this score, so the sprite is hidden by scaling it to
		// zero.
		spIconCup.spriteName = Singleton<ConfigManager>.instance.configLevelCup.GetIconCup(score);
		if(spIconCup.spriteName == string.Empty)
			spIconCup.gameObject.transform.localScale = Vector3.zero;
		else
		{		 
			spIconCup.gameObject.transform.localScale = Vector3.one;
			spIconCup.MakePixelPerfect();
		}
		int scoreCurCup =  Singleton<ConfigManager>.instance.configLevelCup.GetScoreCurCup(score);
		int scoreNextCup =  Singleton<ConfigManager>.instance.configLevelCup.GetScoreNexCup(score);
 		spIconCupNew.spriteName = Singleton<ConfigManager>.instance.configLevelCup.GetIconNextCup(score);
		spIconCupNew.MakePixelPerfect();
		// The fill is progress from the current cup's score toward the next one. For example,
		// scoreCurCup=100, scoreNextCup=300 and score 200 give 0.5. When the two are equal the
		// fill is full, which also avoids dividing by zero.
		float per = 1;
		if(scoreCurCup != scoreNextCup)
			per  = (float)(score - scoreCurCup) / (scoreNextCup - scoreCurCup);
		spIconCupNew.fillAmount = per; 
	}

	void NewClick()
	{
		SingletonMono<GameManager>.instance.SetStatus(GameStatus.BoostShop);
	}
	
	void MenuClick()
	{
		SingletonMono<GameManager>.instance.SetStatus(GameStatus.Menu);
	} 
	
	void ScoreClick()
	{
		Debug.Log("ScoreClick");
		SingletonMono<GameManager>.instance.ShowLeaderBoard();
		
	}
	void RateClick()
	{
		Debug.Log("RateClick");
		SingletonMono<GameManager>.instance.RateUs();
	}
	void AchiClick()
	{
		Debug.Log("AchiClick");
		SingletonMono<GameManager>.instance.ShowAchievements();
	}
	void FaceClick()
	{
		Debug.Log("FaceClick");
		// Without a network connection only a notice is shown.
		if(Application.internetReachability == NetworkReachability.NotReachable)
		{
			SingletonMono<NoticeViewController>.instance.ShowMe(RMessageType.OKBtnOnly,"Notice" ,"Failed to connect to Facebook." ,null,null);
			return;
		}
		
		// When not logged in, the user is offered a login and the method returns, so sharing is
		// only asked once logged in.
		if(!FB.IsLoggedIn)
		{ 
			SingletonMono<NoticeViewController>.instance.ShowMe(RMessageType.Question,"Notice" 
			         ,"You have to login facebook first. Do you want to login facebook?"
			         ,()=>
			         {
		         		SingletonMono<RSystem>.instance.facebookManager.FacebookLogin();
			         }, null);
			return;
		}
		
		SingletonMono<NoticeViewController>.instance.ShowMe(RMessageType.Question,"Notice" ,"Do you want to share your result on your facebook?"
		,()=>{
			// A confirmed share also notifies tracking.
			SingletonMono<RSystem>.instance.facebookManager.FeedLinkToFacebook();
			SingletonMono<RSystem>.instance.trackingManager.OnFacebookShared();
		} , null);
	}
}
