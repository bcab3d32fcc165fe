// The maker's framework (RProject): the enums the game's code uses. The first member is the default
// unless a value is given.
namespace RProject
{
	/// <summary>Every game event sent to GameManager.SetAllStatus; its name is the sound's name and ConfigEff's type.</summary>
	public enum AllStatus
	{
		None,
		ButtonPlay,
		ButtonPause,
		ButtonPauseSetting,
		ButtonResume,
		ButtonExitRound,
		ButtonScore,
		ButtonSetting,
		ButtonSettingBack,
		ButtonSettingScoreTable,
		ButtonSound,
		PlayerIdle,
		PlayerRun,
		PlayerChangeLane,
		PlayerChangeLaneLeft,
		PlayerChangeLaneRight,
		PlayerBumpSoccer,
		PlayerBumpWarter,
		PlayerBumpReferee,
		PlayerBeginKick,
		PlayerKickDone,
		PlayerSuperKickDone,
		PlayerWin,
		PlayerLose,
		PlayerRevet,
		PlayerHaveGood,
		PlayerHavePerfect,
		PlayerUsedExtraScore,
		PlayerUsedFireBall,
		PlayerUsedShield,
		PlayerUnUseExtraScore,
		PlayerUnUseFireBall,
		PlayerUnUseShield,
		SoccerIdle,
		SoccerWarning,
		SoccerRun,
		SoccerSlide,
		RefereeIdle,
		RefereeFall,
		RefereeAmerce,
		RefereeToot,
		GoalKeeperIdle,
		GoalKeeperChangeLane,
		GoalKeeperClawTopLeft,
		GoalKeeperClawTopCenter,
		GoalKeeperClawTopRight,
		GoalKeeperClawMidLeft,
		GoalKeeperClawMidCenter,
		GoalKeeperClawMidRight,
		GoalKeeperClawBotLeft,
		GoalKeeperClawBotCenter,
		GoalKeeperClawBotRight,
		GoalKeeperWin,
		GoalKeeperLose,
		BallBumpGoalKeeper,
		BallBumpItemExtraScore,
		BallBumpItemFireBall,
		BallBumpItemShield,
		BallFrameBar,
		BallFrameSide,
		BallNetLeft,
		BallNetCenter,
		BallNetRight,
		CreateItem,
		EndMission,
		TimeOut,
	}

	/// <summary>
	/// None first: a Resume before any pause returns to it, and StartGame's Resume must not reopen a
	/// screen.
	/// </summary>
	public enum GameStatus
	{
		None,
		Menu,
		Setting,
		BoostShop,
		StartGame,
		LoadMission,
		Startup,
		Run,
		Pause,
		Resume,
		Finish,
		FinishStep,
		TimeOut,
		Result,
	}

	/// <summary>The runner's state (PlayerController); the lane prototype has its own PlayerBase.PlayerStatus.</summary>
	public enum PlayerStatus
	{
		None,
		Standing,
		Running,
		MovingLeft,
		MovingRight,
		Fall,
		Kick,
		KickDone,
		FinishKick,
		Lose,
		Win,
		Slide,
		Amercement,
		Revet,
		LoseAmercement,
		Pause,
	}

	/// <summary>Idle first: the runner only moves once it is set Alive.</summary>
	public enum MainCharacterStatus
	{
		Idle,
		Alive,
		Slide,
		Amercement,
		Fall,
		Win,
		Lose,
		Kicking,
		DrawingTrail,
		Pause,
	}

	public enum BallStatus
	{
		None,
		Normal,
		MoveRoute,
		MovePhysic,
		MoveOnGround,
		Goal,
		Lose,
		Pause,
	}

	public enum EnemyStatus
	{
		None,
		Standing,
		Warning,
		Running,
		Sliding,
		BeHit,
		Dead,
		MovingLeft,
		MovingRight,
		Pause,
	}

	public enum RefereeStatus
	{
		None,
		Standing,
		Fall,
		Amerce,
		Toot,
		Pause,
	}

	public enum GoalKeeperStatus
	{
		None,
		Stand,
		MovingLeft,
		MovingRight,
		ClawTopLeft,
		ClawTopCenter,
		ClawTopRight,
		ClawMidLeft,
		ClawMidCenter,
		ClawMidRight,
		ClawBotLeft,
		ClawBotCenter,
		ClawBotRight,
		Win1,
		Win2,
		Lose1,
		Lose2,
		Pause,
	}

	public enum TeamBStatus
	{
		None,
		Start,
		SpawnEnemy,
		Waiting,
		SpawnGoal,
		Pause,
	}

	public enum CameraStatus
	{
		Normal,
		Rotate,
		Pause,
	}

	public enum ItemStatus
	{
		None,
		MoveLeft,
		MoveRight,
	}

	/// <summary>The boost table's ids and the index of the boost icons.</summary>
	public enum ItemType
	{
		HardMode = 0,
		ExtraScore = 1,
		FireBall = 2,
		Shield = 3,
	}

	/// <summary>ConfigLevelCup's iD 0 to 4, then None (no cup).</summary>
	public enum LevelCup
	{
		FirstStart = 0,
		SteelCup = 1,
		BronzeCup = 2,
		SilverCup = 3,
		GoldCup = 4,
		None,
	}

	/// <summary>ConfigMission's mType; Easy, Normal and Hard also index GameManager.levelMissionType.</summary>
	public enum MissionType
	{
		Tutorial = -1,
		Easy = 0,
		Normal = 1,
		Hard = 2,
	}

	/// <summary>
	/// ConfigMission's type: 0 is read as Enemy and spawned by TeamBController as Common, one value
	/// under two names; 1 is an Obstruction.
	/// </summary>
	public enum EnemyType
	{
		Enemy = 0,
		Common = Enemy,
		Obstruction = 1,
	}

	public enum EnemyDetectScore
	{
		None,
		Good,
		Perfect,
		GoalGood,
		GoalPerfect,
		Done,
	}

	/// <summary>Multiplies the scores.</summary>
	public enum GameScoreStatus
	{
		Normal = 1,
		Double = 2,
	}

	public enum GoalStatus
	{
		None,
		NetLeft,
		NetCenter,
		NetRight,
		Done,
	}

	/// <summary>Which part of the goal a ball-detecting collider stands for.</summary>
	public enum ePositionCollider
	{
		None,
		Left,
		Center,
		Right,
	}

	/// <summary>Index into WarningController's pool items.</summary>
	public enum Warning
	{
		Exclamation = 0,
	}

	/// <summary>Index into NoticeViewController's button groups.</summary>
	public enum RMessageType
	{
		OKBtnOnly = 0,
		Question = 1,
	}

	/// <summary>UserData.indexNotEnough: the boost the item spawner favours; -1 picks one at load.</summary>
	public enum IndexItemNotEnough
	{
		None = -1,
		ExtraScore = 0,
		FireBall = 1,
		Shield = 2,
	}

	/// <summary>Index into the billing inventory (Resources/unibillInventory.json), in its order.</summary>
	public enum PurchaseItems
	{
		ExtraScore = 0,
		FireBall = 1,
		Shield = 2,
	}
}
