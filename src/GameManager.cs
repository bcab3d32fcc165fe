/*
 * Runs one timed match as a state machine that Update advances each frame, and keeps user data in
 * PlayerPrefs. Awake loads config, starts the controllers and builds the score table; Start loads
 * saved data and shows the menu. StartGame resets the match, LoadMission sets up a mission,
 * Startup counts down, and Run spends the shared match clock until it reaches Finish. Goals and
 * losses request FinishStep, which reloads a mission after timeFinish; once the status is Finish,
 * that request becomes TimeOut and then Result. The private time field serves as the timer for
 * Startup, FinishStep and TimeOut, so each state relies on the one before it resetting it.
 */
using RProject;
using System.Collections.Generic;
using UnityEngine;

public class GameManager : SingletonMono<GameManager> {
	public UserData userData = new UserData();

	public MainCharacterController mainCharacterController;
	public MapController mapController;
	public TeamBController teamBController;
	public ObstructionController obstructionController;

	public ItemController itemController;

	/// <summary>
	/// Changing the music flag calls SetSoundBG at once so the new setting takes effect; LoadGame
	/// writes the userData field directly, so Start calls SetSoundBG itself.
	/// </summary>
	public bool isEnableMusic{
		get{
			return userData.isEnableMusic;
		}
		set{
			userData.isEnableMusic = value;
			SoundManager.instance.SetSoundBG ();
		}
	}

	private int _mision;
	/// <summary>
	/// Until the tutorial is done this reads as 0 whatever GenMissionID stored, so tracking and
	/// mission lookups see mission 0.
	/// </summary>
	public int mission{
		get{
			if (userData.isTutorialDone)
				return _mision;
			else
				return 0;
		}
		set{
			_mision = value;
		}
	}
	public RRoute rRoute;

	private GameStatus _currentStatus;
	[HideInInspector]
	public event System.Action StatusChange;
	/// <summary>
	/// StatusChange fires on every assignment, even when the new value equals the old one.
	/// </summary>
	public GameStatus currentStatus {
		get {
			return _currentStatus;
		}
		private set {
			_currentStatus = value;
			if (StatusChange != null)
				StatusChange ();
		}
	}

	public Dictionary<EnemyDetectScore, int> dicScore;
	public int currentScore = 0;

	public LevelCup currentLevelCup;
	public LevelCup bestLevelCup;

	public AllStatus currentAllSatus;

	public SoundProgress soundProsess;
	public EffectProgress effectProgress;
	/// <summary>
	/// Filled in Awake from score config ids 1 to 4; any other id is ignored.
	/// </summary>
	public Dictionary<EnemyDetectScore, int> dicScoreDefine = new Dictionary<EnemyDetectScore, int>();
	public bool isLoadData = true;

	/// <summary>
	/// ConfigManager must init first, because GenMissionID and the score table read its configs;
	/// goalNumber is zeroed before GenMissionID because the mission tier depends on it.
	/// </summary>
	private void Awake(){
		ConfigManager.instance.Init ();
		goalNumber = 0;
		deadCount = 0;
		GenMissionID ();
		mainCharacterController.Init ();
		teamBController.Init ();
		teamBController.RandomTexture ();
		obstructionController.Init ();
		dicScore = new Dictionary<EnemyDetectScore, int> ();
		scoreStatus = GameScoreStatus.Normal;

		// Built fresh on each launch and never loaded, so keys 0 to 4 start at 0 and PlayerResult
		// may send cup unlocks again in a new session.
		userData.achievementData = new Dictionary<LevelCup, int>();
		for(int i = 0; i <5; i++){
			if (!userData.achievementData.ContainsKey ((LevelCup)i)) {
				userData.achievementData [(LevelCup)i] = 0;
			}
		}
		GuiManager.instance.mainUIController.DefaultScore (); 
		rRoute.CalculateSegments ();
		currentAllSatus = AllStatus.None;

		List<ScoreDefineConfig> listScoreDefine = ConfigManager.instance.configScoreDefine.GetAllConfig ();
		foreach (ScoreDefineConfig _scoreDefineConfig in listScoreDefine) {
			switch (_scoreDefineConfig.id) {
			case 1:
				dicScoreDefine [EnemyDetectScore.Good] = _scoreDefineConfig.score;
				break;
			case 2:
				dicScoreDefine [EnemyDetectScore.Perfect] = _scoreDefineConfig.score;
				break;
			case 3:
				dicScoreDefine [EnemyDetectScore.GoalGood] = _scoreDefineConfig.score;
				break;
			case 4:
				dicScoreDefine [EnemyDetectScore.GoalPerfect] = _scoreDefineConfig.score;
				break;
			}
		}

		// Keeps the display from dimming while the game runs.
		Screen.sleepTimeout = SleepTimeout.NeverSleep;

	}

	void Start () {
		// Saved data loads before the menu appears and before SetSoundBG, so the sound state
		// matches the stored music flag.
		LoadGame ();
		SetStatus (GameStatus.Menu);
		SoundManager.instance.SetSoundBG ();
	}

	void Update () {
		// UpdateStatus runs before UpdateScoreStatus.
		UpdateStatus ();
		UpdateScoreStatus ();
	}

	/// <summary>
	/// sttBefore records the status being left, and each Show call receives it as its argument. A
	/// Pause request that does not come from Setting first freezes the controllers through Stop, so
	/// Resume can later return to the stored status.
	/// </summary>
	public void SetStatus(GameStatus status){
		sttBefore = currentStatus;
		if (status == GameStatus.Pause && currentStatus != GameStatus.Setting) {
			Stop ();
			sttBeforePause = currentStatus;
		}
		// Once the match clock has run out, a goal or loss requests FinishStep, and that request
		// turns into TimeOut here. The nested call moves the status to TimeOut, so the switch
		// below then sees TimeOut.
		if (currentStatus == GameStatus.Finish) {
			if (status == GameStatus.FinishStep) {
				SetStatus (GameStatus.TimeOut);
				SetAllStatus (AllStatus.TimeOut);
			} else {
				currentStatus = status;
			}
		} else {
			currentStatus = status;
		}

		switch (currentStatus) {
		case GameStatus.Result:
			GuiManager.instance.ShowResult (sttBefore);
			// Reaching Result is when progress is saved.
			SaveGame ();
			break;
		case GameStatus.Setting:
			GuiManager.instance.ShowSetting (sttBefore);
			break;
		case GameStatus.Menu:
			GuiManager.instance.ShowMainMenu (sttBefore);
			GuiManager.instance.mainUIController.EnableTapToContinue (false);
			break;
		case GameStatus.Pause:
			GuiManager.instance.ShowPause (sttBefore);
			break;
		case GameStatus.Resume:
			// SetStatus(Resume) does not leave the status at Resume; Resume sets it back to the
			// status stored before the pause.
			Resume ();
			break;
		case GameStatus.BoostShop:
			GuiManager.instance.ShowBoost (sttBefore);
			break;
		default:
			GuiManager.instance.ShowScoreTable (sttBefore);
			break;
		}
	}
	public void SaveGame(){
		PlayerPrefs.SetString ("countryCode", userData.countryCode);
		PlayerPrefs.SetString ("countryState", userData.countryState);
		PlayerPrefs.SetInt ("isEnableMusic", userData.isEnableMusic ? 1 : 0);
		PlayerPrefs.SetInt ("isEnableSound", userData.isEnableSound ? 1 : 0);
		PlayerPrefs.SetInt ("isTutorialDone", userData.isTutorialDone ? 1 : 0);
		PlayerPrefs.SetInt ("bestScore", userData.bestScore);
		PlayerPrefs.SetInt ("indexNotEnough", userData.indexNotEnough);

		// The boost inventory is stored as one string under a single key.
		SaveDictionaryItemTypeInt ("dicBoots", mainCharacterController.dicBoots);

	}

	public void LoadGame(){
		// With isLoadData off, nothing here runs: defaults for indexNotEnough and dicBoots are not
		// applied either.
		if (!isLoadData)
			return;
		if (PlayerPrefs.HasKey ("countryCode")) {
			userData.countryCode = PlayerPrefs.GetString ("countryCode");
		} 
		if (PlayerPrefs.HasKey ("countryState")) {
			userData.countryState = PlayerPrefs.GetString ("countryState");
		} 
		if (PlayerPrefs.HasKey ("isEnableMusic")) {
			userData.isEnableMusic = PlayerPrefs.GetInt ("isEnableMusic") == 1 ?  true : false;
		} 
		if (PlayerPrefs.HasKey ("isEnableSound")) {
			userData.isEnableSound = PlayerPrefs.GetInt ("isEnableSound") == 1 ?  true : false;
		} 
		if (PlayerPrefs.HasKey ("isTutorialDone")) {
			userData.isTutorialDone = PlayerPrefs.GetInt ("isTutorialDone") == 1 ?  true : false;
		} 
		if (PlayerPrefs.HasKey ("bestScore")) {
			userData.bestScore = PlayerPrefs.GetInt ("bestScore");
		} 
		// Seeds the result screen's previous best with the stored best before any new score can
		// raise it.
		ResultViewController.bestScoreOld = userData.bestScore;
		if (PlayerPrefs.HasKey ("indexNotEnough")) {
			userData.indexNotEnough = PlayerPrefs.GetInt ("indexNotEnough");
			// None or a missing key picks a new random index from 0 to 2; the upper bound of the int
			// overload is excluded.
			if (userData.indexNotEnough == (int)IndexItemNotEnough.None)
				userData.indexNotEnough = Random.Range (0, 3);
		} else {
			userData.indexNotEnough = Random.Range (0, 3);
		}

		indexItemNotEnough = (IndexItemNotEnough)userData.indexNotEnough;   
		// Runs after indexItemNotEnough is set from the loaded or random value.
		itemController.ApplyNewPercents ();

		if (PlayerPrefs.HasKey ("dicBoots")) {
			mainCharacterController.dicBoots = LoadDictionaryItemTypeInt ("dicBoots");
		} else {
			// With no saved boosts, the four listed types start at zero.
			mainCharacterController.dicBoots [ItemType.ExtraScore] = 0;
			mainCharacterController.dicBoots [ItemType.FireBall] = 0;
			mainCharacterController.dicBoots [ItemType.HardMode] = 0;
			mainCharacterController.dicBoots [ItemType.Shield] = 0;
		}

	}
	/// <summary>
	/// Writes each pair as key|value| with the enum's int value. For example, {0:2, 3:1} becomes
	/// "0|2|3|1|". A null dictionary leaves the saved key unchanged.
	/// </summary>
	void SaveDictionaryItemTypeInt(string name, Dictionary<ItemType, int> inData){
		if (inData == null)
			return;
		string _data = string.Empty;
		foreach (var item in inData) { 
			_data += ((int)item.Key).ToString ();
			_data += "|";
			_data += item.Value.ToString ();
			_data += "|";
		}
		PlayerPrefs.SetString (name,_data);
	}

	/// <summary>
	/// Reverses SaveDictionaryItemTypeInt. Because of the trailing separator, Split yields 2n+1
	/// parts, and (parts-1)/2 gives n pairs: "0|2|3|1|" splits into 5 parts, which gives 2 pairs,
	/// {0:2, 3:1}. An empty string or a missing key gives an empty dictionary. int.Parse throws on
	/// text that is not a number, and Add throws on a repeated key.
	/// </summary>
	Dictionary<ItemType, int> LoadDictionaryItemTypeInt(string name){
		Dictionary<ItemType, int> returnDic = new Dictionary<ItemType, int> ();
		if (!PlayerPrefs.HasKey (name))
			return returnDic;
		string _data = PlayerPrefs.GetString(name);
		if (_data.Length > 0) {
			string[] arrValue = _data.Split('|');
			int lenHalf = (arrValue.Length - 1) / 2;
			for (int i = 0; i < lenHalf;i++) {
				returnDic.Add (
					(ItemType)int.Parse (arrValue [2 * i]),
					int.Parse (arrValue [(2 * i) + 1])
				);
			}
		}
		return returnDic;
	}
	public void ClearData(){
		if (PlayerPrefs.HasKey ("countryCode")) {
			PlayerPrefs.DeleteKey ("countryCode");
		} 
		if (PlayerPrefs.HasKey ("countryState")) {
			PlayerPrefs.DeleteKey ("countryState");
		} 
		if (PlayerPrefs.HasKey ("isEnableMusic")) {
			PlayerPrefs.DeleteKey ("isEnableMusic");
		} 
		if (PlayerPrefs.HasKey ("isEnableSound")) {
			PlayerPrefs.DeleteKey ("isEnableSound");
		} 
		if (PlayerPrefs.HasKey ("isTutorialDone")) {
			PlayerPrefs.DeleteKey ("isTutorialDone");
		} 
		if (PlayerPrefs.HasKey ("bestScore")) {
			PlayerPrefs.DeleteKey ("bestScore");
		} 
		if (PlayerPrefs.HasKey ("dicBoots")) {
			PlayerPrefs.DeleteKey ("dicBoots");
		}
	}
	public void PlayerReplay(){
		SetStatus (GameStatus.StartGame);
		// Hides the banner, if one is shown, as a new match starts.
		if (RSystem.instance.admobManager.isHasBanner())
			RSystem.instance.admobManager.HideBanner ();
	}
	public void PlayerResult(){
		currentScore = GuiManager.instance.mainUIController.GetPlayerScore ();
		// currentLevelCup always reflects this round; bestLevelCup is recomputed only when the
		// best score rises, otherwise it keeps its last value.
		currentLevelCup = ConfigManager.instance.configLevelCup.DetectLevelCup (currentScore);
		if (userData.bestScore < currentScore) {
			ResultViewController.bestScoreOld = userData.bestScore;
			userData.bestScore = currentScore;
			bestLevelCup = ConfigManager.instance.configLevelCup.DetectLevelCup (userData.bestScore);
			// Achievements with a notice are sent only when a new best is set, the device is
			// online and the player is signed in. The loop covers every cup index below
			// bestLevelCup. For example, a best cup with int value 3 unlocks indices 0, 1 and 2.
			if (Application.internetReachability != NetworkReachability.NotReachable && PlayGameServices.isSignedIn () && bestLevelCup < LevelCup.None) {

				for (int i = 0; i < (int)bestLevelCup; i++) {
					// A 1 marks an index as already sent, so each cup is unlocked at most once per
					// session.
					if (userData.achievementData [(LevelCup)i] == 0) {
						userData.achievementData [(LevelCup)i] = 1;
						switch (i) {
						case 0:
							Debug.LogWarning ("First Start");
							PlayGameServices.unlockAchievement ("ACHIEVEMENT_FIRST_START_ID", true);
							break;
						case 1:
							Debug.LogWarning ("SteelCup");
							PlayGameServices.unlockAchievement ("ACHIEVEMENT_STEEL_CUP_ID", true);
							break;
						case 2:
							Debug.LogWarning ("BronzeCup");
							PlayGameServices.unlockAchievement ("ACHIEVEMENT_BRONZE_CUP_ID", true);
							break;
						case 3:
							Debug.LogWarning ("SilverCup");
							PlayGameServices.unlockAchievement ("ACHIEVEMENT_SILVER_CUP_ID", true);
							break;
						case 4:
							Debug.LogWarning ("GoldCup");
							PlayGameServices.unlockAchievement ("ACHIEVEMENT_GOLD_CUP_ID", true);
							break;
						}

						NoticeViewController.instance.ShowMe (RMessageType.OKBtnOnly, "Notice", "Achievement unlocked !",
							null,
							null);

					}
				}


			}
		}
		// The same cups are unlocked here without a notice, whether or not the score improved.
		// Entries the first block already set to 1 are skipped.
		if (bestLevelCup < LevelCup.None) {
			for (int i = 0; i < (int)bestLevelCup; i++) {
				if (userData.achievementData [(LevelCup)i] == 0) {
					userData.achievementData [(LevelCup)i] = 1;
					switch (i) {
					case 0:
						PlayGameServices.unlockAchievement ("ACHIEVEMENT_FIRST_START_ID", true);
						break;
					case 1:
						PlayGameServices.unlockAchievement ("ACHIEVEMENT_STEEL_CUP_ID", true);
						break;
					case 2:
						PlayGameServices.unlockAchievement ("ACHIEVEMENT_BRONZE_CUP_ID", true);
						break;
					case 3:
						PlayGameServices.unlockAchievement ("ACHIEVEMENT_SILVER_CUP_ID", true);
						break;
					case 4:
						PlayGameServices.unlockAchievement ("ACHIEVEMENT_GOLD_CUP_ID", true);
						break;
					}

				}
			}
		}
		// Reports the finished match with the mission, scores, cups and the goal, death and retry
		// counters.
		RSystem.instance.trackingManager.OnMissionEnded (mission, currentScore, userData.bestScore, currentLevelCup, bestLevelCup, goalNumber, deadCount,retryCount);
	}
	public void PlayerGoal(){
		goalNumber++;
		// goalNumber goes up before the next mission is picked, so the new count picks the next
		// mission's tier.
		GenMissionID ();
		mainCharacterController.PlayerWinOrLose (true);
		teamBController.PlayerWinOrLose (true);
		// FinishStep waits timeFinish seconds and then reloads a mission. If the clock already
		// reached Finish, SetStatus turns it into TimeOut instead.
		SetStatus (GameStatus.FinishStep);
	}
	public List<int> levelMissionType;
	/// <summary>
	/// Picks the tier by the first index i whose threshold is at least goalNumber, and falls back
	/// to Hard when none is. With thresholds [2,5], a goalNumber of 3 gives index 1, and 6 gives
	/// Hard.
	/// </summary>
	public void GenMissionID(){
		MissionType _missionType = MissionType.Hard;
		for (int i = 0; i < levelMissionType.Count; i++) {
			if (levelMissionType [i] >= goalNumber) {
				_missionType = (MissionType)i;
				break;
			}
		}
		mission = ConfigManager.instance.configMission.GetRandomMission (_missionType);
		Debug.LogError (_missionType+" | "+mission);
	}
	/// <summary>
	/// No new mission is generated here, so the next LoadMission retries the same mission, and
	/// deadCount counts the failures.
	/// </summary>
	public void PlayerLose(){
		deadCount++;
		mainCharacterController.PlayerWinOrLose (false);
		teamBController.PlayerWinOrLose (false);
		GuiManager.instance.mainUIController.PlayerWinOrLose (false);
		SetStatus (GameStatus.FinishStep);
	}
	/// <summary>
	/// Ends the step like a loss but leaves deadCount unchanged, and calls the character's own
	/// penalty handling instead of PlayerWinOrLose.
	/// </summary>
	public void PlayerLoseAmercement(){
		mainCharacterController.PlayerLoseAmercement ();
		teamBController.PlayerWinOrLose (false);
		GuiManager.instance.mainUIController.PlayerWinOrLose (false);
		SetStatus (GameStatus.FinishStep);
	}
	private int goalNumber;
	private int retryCount;
	private int deadCount;

	/// <summary>
	/// Total length of the match clock. currentTimePlay is reset only at StartGame, so time is
	/// shared across all missions in one match rather than per mission.
	/// </summary>
	public float timePlay;
	[HideInInspector]
	public float currentTimePlay;

	public float timeStartup;
	public float timeFinish;
	public float timeTimeOut;
	private float time;
	private GameStatus sttBefore;
	private GameStatus sttBeforePause;
	/// <summary>
	/// Each case runs once per frame for as long as the status holds. StartGame and LoadMission
	/// change the status on their first frame, so they act once.
	/// </summary>
	void UpdateStatus(){
		switch (currentStatus) {
		case GameStatus.StartGame:
			// Unpauses the controllers. Resume also sets the status to the one stored before the
			// last pause, which is replaced at once by LoadMission below.
			Resume ();
			mainCharacterController.PlayerReplay ();
			itemController.PlayerReplay ();

			ResetTeamGuest ();
			currentTimePlay = 0;
			GuiManager.instance.mainUIController.SetTimePlay (timePlay - currentTimePlay);
			dicScore.Clear ();
			GuiManager.instance.mainUIController.DefaultScore ();
			goalNumber = 0;
			deadCount = 0;
			GenMissionID ();
			retryCount = 0;	
			teamBController.RandomTexture ();
			SetStatus (GameStatus.LoadMission);
			// Starting at -3 makes the first countdown 3 seconds longer: with timeStartup 3, the
			// display goes from 6 down to 0. Later missions start from 0 because FinishStep resets
			// time.
			time = -3f;
			RSystem.instance.trackingManager.OnMissionStarted (mission);
			break;
		case GameStatus.LoadMission:
			SoundManager.pitch = 1f;
			// StartGame zeroes retryCount and this load counts as 1, so it holds how many times a
			// mission was loaded in this match.
			retryCount++;
			TutorialManager.instance.ResetStepTutorial ();
			teamBController.LoadMission ();
			GuiManager.instance.mainUIController.warningController.DisableAll ();
			obstructionController.LoadMission ();
			mainCharacterController.LoadMission ();
			itemController.LoadMission ();
			GuiManager.instance.mainUIController.CleanPosList ();
			SetStatus (GameStatus.Startup);
			GuiManager.instance.mainUIController.EnableTimeStartup (true);
			GuiManager.instance.mainUIController.EnableTimeTimeOut (false);
			GuiManager.instance.mainUIController.EnableBall (false);
			// One event is raised for each active boost; SetAllStatus overwrites currentAllSatus,
			// so the last one remains, and HardMode raises none.
			List<ItemType> listActiveBoot = GetListActiveBoot ();
			foreach (ItemType bootType in listActiveBoot) {
				switch (bootType) {
				case ItemType.ExtraScore:
					SetAllStatus (AllStatus.PlayerUsedExtraScore);
					break;
				case ItemType.FireBall:
					SetAllStatus (AllStatus.PlayerUsedFireBall);
					break;
				case ItemType.Shield:
					SetAllStatus (AllStatus.PlayerUsedShield);
					break;
				}
			}
			break;
		case GameStatus.Startup:
			time += Time.deltaTime;
			if (time >= timeStartup) {
				SetStatus (GameStatus.Run);
				// Run does not use time, so this zero is where FinishStep and TimeOut begin
				// counting.
				time = 0f;
				GuiManager.instance.mainUIController.EnableTimeStartup (false);
				mainCharacterController.StartGame ();
			} else {
				GuiManager.instance.mainUIController.SetTimeStartup (timeStartup - time);
			}
			break;
		case GameStatus.Run:
			currentTimePlay += Time.deltaTime;
			// Time is left in Finish when the clock runs out, and the game stays there until a
			// goal or loss sends FinishStep, which then becomes TimeOut.
			if (currentTimePlay >= timePlay) {
				GuiManager.instance.mainUIController.SetTimePlay (0);
				SetStatus (GameStatus.Finish);
			} else {


				GuiManager.instance.mainUIController.SetTimePlay (timePlay - currentTimePlay);
			}
			break;
		case GameStatus.FinishStep:
			time += Time.deltaTime;
			// SkipFinishStep sets time to timeFinish, so this check passes on the next frame.
			if (time >= timeFinish) {
				SetAllStatus (AllStatus.EndMission);
				SetStatus (GameStatus.LoadMission);
				time = 0;
				GuiManager.instance.mainUIController.EnableTapToContinue (false);
			} else {
				GuiManager.instance.mainUIController.EnableTapToContinue (true);
			}
			break;
		case GameStatus.TimeOut:
			time += Time.deltaTime;
			if (time >= timeTimeOut) {
				time = 0;
				// The result is computed before switching to Result, because the Result case saves
				// userData, including any new best score.
				PlayerResult ();
				SetStatus (GameStatus.Result);
				GuiManager.instance.mainUIController.EnableTimeTimeOut (false);
				mainCharacterController.ClearUsedBoots ();
			} else {
				GuiManager.instance.mainUIController.EnableTimeTimeOut (true);
			}
			break;
		}


	}


	public GameScoreStatus scoreStatus;
	public float timeDoubleScore;
	private float currentTimeDoubleScore;
	public IndexItemNotEnough indexItemNotEnough;

	/// <summary>
	/// dicScore counts hits of each kind for this match and is cleared at StartGame.
	/// </summary>
	public void PlayerPlusScore(EnemyDetectScore currentEnemyDetectScore){
		//tracking score hit
		if (dicScore.ContainsKey (currentEnemyDetectScore)) {
			dicScore [currentEnemyDetectScore]++;
		} else {
			dicScore [currentEnemyDetectScore] = 1;
		}
		switch (currentEnemyDetectScore) {
		case EnemyDetectScore.None:
			break;
		case EnemyDetectScore.Good:
			GameManager.instance.SetAllStatus (AllStatus.PlayerHaveGood);
			// Good and Perfect hits pass ExtraScore while that boost is active; goals check
			// FireBall instead. Otherwise HardMode is passed.
			if(mainCharacterController.ActiveBoot (ItemType.ExtraScore)){
				GuiManager.instance.mainUIController.PlayerPlusScore (currentEnemyDetectScore, scoreStatus,ItemType.ExtraScore);
			}else{
				GuiManager.instance.mainUIController.PlayerPlusScore (currentEnemyDetectScore, scoreStatus,ItemType.HardMode);
			}
			break;
		case EnemyDetectScore.Perfect:
			GameManager.instance.SetAllStatus (AllStatus.PlayerHavePerfect);
			if(mainCharacterController.ActiveBoot (ItemType.ExtraScore)){
				GuiManager.instance.mainUIController.PlayerPlusScore (currentEnemyDetectScore, scoreStatus,ItemType.ExtraScore);
			}else{
				GuiManager.instance.mainUIController.PlayerPlusScore (currentEnemyDetectScore, scoreStatus,ItemType.HardMode);
			}
			break;
		case EnemyDetectScore.GoalGood:
		case EnemyDetectScore.GoalPerfect:
			if (mainCharacterController.ActiveBoot (ItemType.FireBall)) {
				GuiManager.instance.mainUIController.PlayerPlusScore (currentEnemyDetectScore, scoreStatus,ItemType.FireBall);
			} else {
				GuiManager.instance.mainUIController.PlayerPlusScore (currentEnemyDetectScore, scoreStatus,ItemType.HardMode);
			}
			break;
		case EnemyDetectScore.Done:
			break;
		default:
			break;
		}
	}
	/// <summary>
	/// Double lasts timeDoubleScore seconds, then reverts to Normal, and the elapsed time is zeroed
	/// only at that point. Calling SetDoubleScore while already Double does not restart the count.
	/// </summary>
	void UpdateScoreStatus(){
		switch (scoreStatus) {
		case GameScoreStatus.Normal:
			break;
		case GameScoreStatus.Double:
			currentTimeDoubleScore += Time.deltaTime;
			if (currentTimeDoubleScore >= timeDoubleScore) {
				currentTimeDoubleScore = 0;
				scoreStatus = GameScoreStatus.Normal;
			}
			break;
		}
	}
	public void SetDoubleScore(){
		scoreStatus = GameScoreStatus.Double;
	}
	private GameStatus beforStop;

	/// <summary>
	/// Stores the current status so Resume can return to it, and freezes the main character and
	/// team B.
	/// </summary>
	public void Stop(){
		beforStop = currentStatus;
		sttBeforePause = beforStop;
		mainCharacterController.Pause ();
		teamBController.Pause ();
	}
	public void Resume(){
		SetStatus (sttBeforePause);
		mainCharacterController.Resume ();
		teamBController.Resume ();
	}

	/// <summary>
	/// Stores the event and forwards it to the sound and effect handlers in that order.
	/// </summary>
	public void SetAllStatus(AllStatus allStatus){
		currentAllSatus = allStatus;
		soundProsess.SoundProgessEvent (currentAllSatus);
		effectProgress.EffectProgessEvent (currentAllSatus);
	}
	public void SkipFinishStep(){
		time = timeFinish;
	}
	TeamConfig teamHome;
	TeamConfig teamGuest;
	/// <summary>
	/// Cached after the first lookup. If no team matches the country code and state, the default
	/// team is used, so the result does not end up null from here.
	/// </summary>
	internal TeamConfig GetConfigHome(){
		if (teamHome == null) {
			teamHome = ConfigManager.instance.configTeam.GetConfigByCountryCode (userData.countryCode,userData.countryState);
		}
		if (teamHome == null) {
			teamHome = ConfigManager.instance.configTeam.GetConfigDefault ();
		}

		return teamHome;
	}
	internal TeamConfig GetConfigGuest(){
		if (teamGuest == null) {
			// The guest is any team other than the home team. It stays cached until
			// ResetTeamGuest, which StartGame calls so each match can draw a new opponent.
			teamGuest = ConfigManager.instance.configTeam.GetConfigRandomBut (GetConfigHome ());
		}


		return teamGuest;
	}
	internal void ResetTeamGuest(){
		teamGuest = ConfigManager.instance.configTeam.GetConfigRandomBut (GetConfigHome ());
	}
	#region BootManager
	/// <summary>
	/// The boost methods in this region pass straight through to mainCharacterController, which
	/// owns the inventory that SaveGame writes.
	/// </summary>
	public void AddBoot(ItemType itemType,int number){
		mainCharacterController.AddBoot (itemType, number);
	}


	public void UseBoot(ItemType itemType){
		Debug.LogWarning ("USEBOOT " + itemType);
		mainCharacterController.UseBoot (itemType);
	}

	public void UnUseBoot(ItemType itemType){
		mainCharacterController.UnUseBoot (itemType);
	}

	public int GetAmountInvenBoot(ItemType itemType){
		return mainCharacterController.GetAmountInvenBoot (itemType);
	}
	public int GetAmountActiveBoot(ItemType itemType){
		return mainCharacterController.GetAmountActiveBoot (itemType);
	}

	public List<ItemType> GetListActiveBoot(){
		return mainCharacterController.GetListActiveBoot ();
	}
	#endregion
	public void ShowAchievements(){
		// Both events reach the sound and effect handlers; only the second stays in
		// currentAllSatus.
		SetAllStatus (AllStatus.ButtonSettingScoreTable);
		SetAllStatus (AllStatus.ButtonScore);
		// Offline shows an error, a signed-out player is offered sign-in, and only a signed-in
		// player sees the list.
		if (Application.internetReachability == NetworkReachability.NotReachable) {
			NoticeViewController.instance.ShowMe (RMessageType.OKBtnOnly, "Notice", "Failed to connect to Google.",
				null,
				null);
		} else if (!PlayGameServices.isSignedIn ()) {
			NoticeViewController.instance.ShowMe (RMessageType.Question, "Notice", "You have to login google first. Do you want to login google?",
				() => {
					RSystem.instance.gPRSManager.Authenticate ();
				}
				,
				null);
		} else {
			PlayGameServices.showAchievements ();
		}
	}
	/// <summary>
	/// Uses the same online and sign-in checks as ShowAchievements before opening the leaderboard.
	/// </summary>
	public void ShowLeaderBoard(){
		GameManager.instance.SetAllStatus (AllStatus.ButtonScore);
		if (Application.internetReachability == NetworkReachability.NotReachable) {
			NoticeViewController.instance.ShowMe (RMessageType.OKBtnOnly, "Notice", "Failed to connect to Google.",
				null,
				null);
		} else if (!PlayGameServices.isSignedIn ()) {
			NoticeViewController.instance.ShowMe (RMessageType.Question, "Notice", "You have to login google first. Do you want to login google?",
				() => {
					RSystem.instance.gPRSManager.Authenticate ();
				}
				,
				null);
		} else {
			RSystem.instance.gPRSManager.ShowLeaderBoard ();
		}

	}
	/// <summary>
	/// Accepting opens the store page, then swaps the prompt for a thank-you notice; declining only
	/// hides the prompt.
	/// </summary>
	public void RateUs(){
		NoticeViewController.instance.ShowMe (RMessageType.Question, string.Empty, "Please rate and review to help us make a better game for you.",
			() => {
				Application.OpenURL("market://details?id=com.example.worldcuprun");

				NoticeViewController.instance.Hide();

				NoticeViewController.instance.ShowMe (RMessageType.OKBtnOnly, string.Empty, "Thank you.",
					() => {
						NoticeViewController.instance.Hide();
					}
					,
					null);
			}
			,

			() => {
				NoticeViewController.instance.Hide();
			});
		Debug.LogError ("Please rate and review to help us make a better game for you.");
	}
}
