/*
 * Builds the game scene in code and registers the prefabs that the game's code loads by Resources
 * path. Load hands Build to the engine, and Build makes the GameManager first, then the GUI, the
 * runner, the opposing team with the goal, the obstacles, the items and the map, and finally the
 * screen and effect prefabs. Each Build method creates objects through StartKit, sets their tuning
 * values and links the controllers to each other. Some values are set to match other code: the
 * notice groups follow RMessageType, the warning pool follows Warning, and the boost icons follow
 * ItemType.
 */
using System.Collections.Generic;
using UnityEngine;
using RProject;

namespace Start
{
	/// <summary>
	/// The game's start: builds what the game scene holds (GameManager with every controller it points
	/// at, the track, goal and keeper, the pools, the GUI root) and registers the prefabs that the code
	/// loads by path. The runner starts at z 0, the kick line is at z 80 and the goal at z 100; the GUI
	/// sits far to the side so that rays through the UI camera only meet UI colliders.
	/// </summary>
	public static class GameStart
	{
		/// <summary>
		/// The z where the runner is meant to kick; the spawn distance below is the 20 units
		/// between this line and the goal.
		/// </summary>
		const float KICK_LINE_Z = 80f;
		const float GOAL_Z = 100f;
		/// <summary>
		/// GUI objects and screen prefabs are placed relative to this point, 10000 units along x,
		/// away from the world built around x 0.
		/// </summary>
		static readonly Vector3 UI_ORIGIN = new Vector3(10000f, 0f, 0f);

		public static void Load()
		{
			// Build runs inside the engine's scene build and is not called directly.
			Engine.BuildScene(Build);
		}

		static void Build()
		{
			// The GameManager object also carries the sound and effect handlers, so the game
			// events it receives reach both.
			GameObject system = StartKit.Make("GameManager", null);
			GameManager gameManager = system.AddComponent<GameManager>();
			gameManager.soundProsess = system.AddComponent<SoundProgress>();
			gameManager.effectProgress = system.AddComponent<EffectProgress>();
			// Seconds. The 60-second play time matches the HUD's timePlayGame, set in BuildHud.
			gameManager.timePlay = 60f;
			gameManager.timeStartup = 3f;
			gameManager.timeFinish = 2f;
			gameManager.timeTimeOut = 2f;
			gameManager.timeDoubleScore = 10f;
			// A list with two values.
			gameManager.levelMissionType = new List<int> { 2, 5 };
			// Starts as RRoute's one-unit straight route; SetOption replaces it with the real
			// points.
			gameManager.rRoute = new RRoute();
			StartKit.Make<PaymentController>("PaymentController", null);

			// The GUI must be built before the next line, which looks up the HUD's
			// EffectControlItem. EffectProgress turns on the boost icons and particles that
			// EffectControlItem holds.
			GuiManager guiManager = BuildGui();
			gameManager.effectProgress.effectControlItem = guiManager.mainUIController.GetComponentInChildren<EffectControlItem>();
			// Each controller is built by its own method and stored on GameManager, which is how
			// the game's code reaches it.
			gameManager.mainCharacterController = BuildRunner();
			gameManager.teamBController = BuildTeamB();
			gameManager.obstructionController = BuildObstructions();
			gameManager.itemController = BuildItems();
			gameManager.mapController = BuildMap();
			// Runs last. BuildEffects calls ConfigManager.Init, and the screen prefabs it
			// registers are needed only once the GUI root exists.
			BuildPrefabs();
		}

		#region world
		static MainCharacterController BuildRunner()
		{
			// Parent object of the runner rig. The player and the camera pivot are its children,
			// so both move with it.
			MainCharacterController main = StartKit.Make<MainCharacterController>("MainCharacter", null);

			PlayerController player = StartKit.Make<PlayerController>("Player", main.gameObject);
			player.mainCharacterController = main;
			player.speed = 10f;
			player.speedChangeLane = 10f;
			// The runner's clips are added here. Their animation events call back into the
			// player's methods by name.
			player.anim = player.gameObject.AddComponent<Animation>();
			AddPlayerClips(player.anim);
			main.playerController = player;

			// A trigger box 0.8 wide, 2 tall and 0.6 deep. It is centred 0.3 in front of the
			// player and 1 unit up, so it covers y 0 to 2 just ahead of the runner.
			PlayerForwardEvent forward = StartKit.Make<PlayerForwardEvent>("Forward", player.gameObject);
			forward.playerController = player;
			StartKit.Box(forward.gameObject, new Vector3(0f, 1f, 0.3f), new Vector3(0.8f, 2f, 0.6f), true, "Default");
			StartKit.Kinematic(forward.gameObject);

			// The ball is a child of the player, so it is carried along until it is kicked.
			BallController ball = StartKit.Make<BallController>("Ball", player.gameObject);
			ball.maxSpeed = 30f;
			ball.minSpeed = 15f;
			ball.anim = ball.gameObject.AddComponent<Animation>();
			// The ball gets the same clip names as the runner, with a different prefix, so it can
			// play in step with the runner's moves.
			foreach (string clip in new string[] { "Chay_01", "Thatvong_01", "QuaTrai_01", "QuaPhai_01", "Bidonnga_01_Phai", "Sut_01", "Sut_02", "Sut_03", "Sut_04", "Sut_05", "Truotte_01", "Dungtrongtai_01", "DunglainhinTT_01" })
			{
				StartKit.Clip(ball.anim, "Player01@Player01_" + clip, 1f, WrapMode.Default);
			}
			ball.obj = StartKit.Make("Model", ball.gameObject);
			// The ball's physical body is a child object with a 0.3-radius sphere.
			// GetEventPosition reads this collider's position for Ball events, because the body
			// moves apart from the ball once kicked.
			BallForwardEvent body = StartKit.Make<BallForwardEvent>("BallBody", ball.gameObject);
			body.ballController = ball;
			SphereCollider sphere = body.gameObject.AddComponent<SphereCollider>();
			sphere.radius = 0.3f;
			StartKit.Kinematic(body.gameObject).mass = 2f;
			ball.myCollider = sphere;
			ball.ballForwardEvent = body;
			player.ballController = ball;
			// The player and the ball point at the same sphere collider.
			player.myCollider = sphere;

			// Made at the scene root, not under the ball. It follows the ball's body through
			// moveObj, so it is not moved by the ball's parent.
			ShadowPos shadow = StartKit.Make<ShadowPos>("BallShadow", null);
			shadow.moveObj = body.gameObject;
			shadow.ShadowObj = StartKit.Make("Shadow", shadow.gameObject);

			CameraController cameraController = StartKit.Make<CameraController>("CameraPivot", main.gameObject);
			cameraController.timeChangeLane = 0.3f;
			cameraController.percentLaneWidth = 0.5f;
			cameraController.speedRotate = 4f;
			// The camera sits 3 units up and 6 behind the pivot, tilted 12 degrees down, looking
			// along +z toward the goal.
			Camera camera = StartKit.Make<Camera>("Main Camera", cameraController.gameObject, new Vector3(0f, 3f, -6f));
			camera.transform.localRotation = Quaternion.Euler(12f, 0f, 0f);
			camera.fieldOfView = 60f;
			// Tagged MainCamera so that Unity's Camera.main finds it.
			camera.gameObject.tag = "MainCamera";
			// The camera pivot is parented to the main character and has its own lane-change
			// timing (0.3 seconds, half a lane width), so the view follows the runner's lane.
			cameraController._camera = camera;
			main.cameraController = cameraController;
			return main;
		}

		/// <summary>
		/// The kick clips call BeginKick then KickDone and end with FinishAnimation(Kick); the fall, slide,
		/// booking, getting-up and side-step clips end with FinishAnimation of their status.
		/// </summary>
		static void AddPlayerClips(Animation anim)
		{
			// The idle and run clips have no events. They loop or end without calling back into
			// the player.
			StartKit.Clip(anim, "Player01_Idle_01", 1f, WrapMode.Default);
			StartKit.Clip(anim, "Player01_Chay_01", 0.7f, WrapMode.Default);
			StartKit.Clip(anim, "Player01_QuaTrai_01", 0.3f, WrapMode.Default, StartKit.Event(0.3f, "FinishAnimation", "MovingLeft"));
			StartKit.Clip(anim, "Player01_QuaPhai_01", 0.3f, WrapMode.Default, StartKit.Event(0.3f, "FinishAnimation", "MovingRight"));
			StartKit.Clip(anim, "Player01_Bidonnga_01_Phai", 1f, WrapMode.Default, StartKit.Event(1f, "FinishAnimation", "Fall"));
			// Five kick variants, Sut_01 to Sut_05. Each calls BeginKick at 0.3 seconds and
			// KickDone at 0.5, then FinishAnimation("Kick") at its 1-second end.
			for (int i = 1; i <= 5; i++)
			{
				StartKit.Clip(anim, "Player01_Sut_0" + i, 1f, WrapMode.Default, StartKit.Event(0.3f, "BeginKick", null), StartKit.Event(0.5f, "KickDone", null), StartKit.Event(1f, "FinishAnimation", "Kick"));
			}
			StartKit.Clip(anim, "Player01_Saukhisut_01", 1f, WrapMode.Default);
			StartKit.Clip(anim, "Player01_Thua_01", 1.5f, WrapMode.Default);
			StartKit.Clip(anim, "Player01_ChienThang_01", 1.5f, WrapMode.Default);
			StartKit.Clip(anim, "Player01_ChienThang_02", 1.5f, WrapMode.Default);
			StartKit.Clip(anim, "Player01_Truotte_01", 1f, WrapMode.Default, StartKit.Event(1f, "FinishAnimation", "Slide"));
			StartKit.Clip(anim, "Player01_Dungtrongtai_01", 1f, WrapMode.Default, StartKit.Event(1f, "FinishAnimation", "Amercement"));
			StartKit.Clip(anim, "Player01_DunglainhinTT_01", 1f, WrapMode.Default, StartKit.Event(1f, "FinishAnimation", "Revet"));
			StartKit.Clip(anim, "Player01_Thatvong_01", 1.5f, WrapMode.Default);
		}

		static TeamBController BuildTeamB()
		{
			// The TeamB object holds the defender and referee pool items and owns the goal.
			TeamBController teamB = StartKit.Make<TeamBController>("TeamB", null);
			teamB.spawnPool = teamB.gameObject.AddComponent<SpawnPool>();
			// 100 - 80 = 20 units, the distance between the kick line and the goal.
			teamB.distanceSpawn = GOAL_Z - KICK_LINE_Z;
			teamB.behidLenght = 10f;
			// The defender is added before the referee, and that order sets each one's index in
			// poolItems.
			teamB.poolItems = new List<CharacterController> { BuildDefender(), BuildReferee() };
			teamB.goalController = BuildGoal();
			return teamB;
		}

		static EnemyController BuildDefender()
		{
			EnemyController enemy = StartKit.Make<EnemyController>("Defender", null);
			// Registered as a prefab so that the spawn pool can copy it.
			StartKit.Prefab(null, enemy.gameObject);
			// Sliding covers 3 units in 0.8 seconds. A runner within 1.5 units is scored Perfect
			// and within 3 units Good, the same ranges the referee and the water obstacle use.
			enemy.distanceSliding = 3f;
			enemy.timeSliding = 0.8f;
			enemy.alphaWarning = 8f;
			enemy.rangeGood = 3f;
			enemy.rangePerfect = 1.5f;
			enemy.anim = enemy.gameObject.AddComponent<Animation>();
			for (int i = 1; i <= 3; i++)
			{
				StartKit.Clip(enemy.anim, "Soccer01_Idle_0" + i, 1f, WrapMode.Default);
			}
			StartKit.Clip(enemy.anim, "Soccer01_Chay_01", 0.7f, WrapMode.Default);
			StartKit.Clip(enemy.anim, "Soccer01_Donchan_03", 0.8f, WrapMode.Default);
			// The root gets a kinematic body, and the Body child is joined to it by a
			// CharacterJoint. The Body's box (0.8 x 1.8 x 0.8, tagged Enemy) hangs from the moving
			// root.
			Rigidbody root = StartKit.Kinematic(enemy.gameObject);
			GameObject body = StartKit.Make("Body", enemy.gameObject);
			StartKit.Box(body, new Vector3(0f, 1f, 0f), new Vector3(0.8f, 1.8f, 0.8f), false, "Enemy");
			body.AddComponent<CharacterJoint>().connectedBody = root;
			// One material object is set on both the full and the LoD renderer, so a texture put
			// on it shows on both. The three textures are the team colours a defender can be
			// given.
			Material material = new Material();
			enemy.myRenderer = StartKit.Make<MeshRenderer>("Mesh", enemy.gameObject);
			enemy.myRenderer.sharedMaterial = material;
			enemy.myLoDRenderer = StartKit.Make<MeshRenderer>("MeshLoD", enemy.gameObject);
			enemy.myLoDRenderer.sharedMaterial = material;
			enemy.textures = new List<Texture> { new Texture("Soccer01_Blue"), new Texture("Soccer01_Red"), new Texture("Soccer01_White") };
			return enemy;
		}

		/// <summary>
		/// The fall clip ends with FinishAnim(Fall) and the booking clip calls Toot.
		/// </summary>
		static RefereeController BuildReferee()
		{
			RefereeController referee = StartKit.Make<RefereeController>("Referee", null);
			StartKit.Prefab(null, referee.gameObject);
			referee.rangeGood = 3f;
			referee.rangePerfect = 1.5f;
			referee.angle = 80f;
			referee.anim = referee.gameObject.AddComponent<Animation>();
			for (int i = 1; i <= 3; i++)
			{
				StartKit.Clip(referee.anim, "Referee01_Idle_0" + i, 1f, WrapMode.Default);
			}
			// The fall clip's event is named FinishAnim, not FinishAnimation as on the runner; the
			// referee's handler is found by that name.
			StartKit.Clip(referee.anim, "Referee01_Te_01", 1f, WrapMode.Default, StartKit.Event(1f, "FinishAnim", "Fall"));
			StartKit.Clip(referee.anim, "Referee01_Phatthedo_01", 1.5f, WrapMode.Default, StartKit.Event(1f, "Toot", null));
			// The referee's own trigger box, unlike the defender's, sits on the root object and
			// needs no joint.
			StartKit.Box(referee.gameObject, new Vector3(0f, 1f, 0f), new Vector3(0.8f, 1.8f, 0.8f), true, "Referee");
			return referee;
		}

		static GoalController BuildGoal()
		{
			// The goal line is at z 100. Every goal part below is placed relative to it.
			GoalController goal = StartKit.Make<GoalController>("Goal", null, new Vector3(0f, 0f, GOAL_Z));
			goal.anim = goal.gameObject.AddComponent<Animation>();
			foreach (string side in new string[] { "trai", "phai", "giua" })
			{
				StartKit.Clip(goal.anim, "khung thanh_" + side + "_01", 0.5f, WrapMode.Default);
			}

			GoalkeeperController keeper = StartKit.Make<GoalkeeperController>("GoalKeeper", goal.gameObject);
			// Turned 180 degrees about y, the keeper faces -z, toward the runner coming from z 0.
			keeper.transform.localRotation = Quaternion.Euler(0f, 180f, 0f);
			keeper.goalController = goal;
			keeper.speedChangeLane = 1f;
			keeper.distanceJump = 1f;
			keeper.speedJump = 1.5f;
			keeper.alphaMove = 1f;
			keeper.rangePerfect = 1.5f;
			keeper.anim = keeper.gameObject.AddComponent<Animation>();
			// The keeper's clips: the save clips for each corner, the side steps, and two win and
			// two lose clips. These match the save, move, win and lose states of GoalKeeperStatus.
			foreach (string clip in new string[] { "Nhungtaicho_01", "Chupgoctrentrai_01", "Chupgiuatren_01", "Chupgoctrenphai_01", "Chupgocduoitrai_01", "Chupngangbung_01", "Chupgocduoiphai_01", "Chupsatdat_01", "Buoctrai_01", "Buoctrai_02", "Buocphai_01", "Buocphai_02", "Thang_01", "Thang_02", "Thua_01", "Thua_02" })
			{
				StartKit.Clip(keeper.anim, "GoalKeeper01_" + clip, 1f, WrapMode.Default);
			}
			StartKit.Box(keeper.gameObject, new Vector3(0f, 1f, 0f), new Vector3(1.2f, 2f, 0.5f), false, "GoalKeeper");
			goal.goalKeeperController = keeper;

			// The kick detector covers the goal mouth: 7.32 wide (x -3.66 to 3.66) and 2.44 tall
			// (y 0 to 2.44), centred at y 1.22.
			goal.kickDetectCollider = StartKit.Box(StartKit.Make("KickDetect", goal.gameObject), new Vector3(0f, 1.22f, 0f), new Vector3(7.32f, 2.44f, 0.2f), true, "Default");

			// The ball-detection row stands 4 units in front of the goal line, at world z 96.
			keeper.detectBallController = StartKit.Make<DetectBallController>("DetectBall", goal.gameObject, new Vector3(0f, 0f, -4f));
			for (int i = -1; i <= 1; i++)
			{
				// Three colliders, each 2.44 wide, centred at x -2.44, 0 and 2.44. Together they
				// span x -3.66 to 3.66, the same width as the kick detector, split into left,
				// centre and right thirds.
				PositionCollider detect = StartKit.Make<PositionCollider>("Detect" + i, keeper.detectBallController.gameObject, new Vector3(i * 2.44f, 0f, 0f));
				detect.gameObject.tag = "DetectBall";
				keeper.detectBallController.colliders.Add(StartKit.Box(detect.gameObject, new Vector3(0f, 1.22f, 0f), new Vector3(2.44f, 2.44f, 0.2f), true, "Default"));
			}

			InsideGoalController inside = StartKit.Make<InsideGoalController>("Inside", goal.gameObject);
			inside.goalController = goal;
			// The inside trigger runs from z 1.2 to 2.4 behind the line and 7.2 wide, so it lies
			// inside the posts and in front of the back net at z 2.6.
			StartKit.Box(inside.gameObject, new Vector3(0f, 1.22f, 1.8f), new Vector3(7.2f, 2.4f, 1.2f), true, "Default");
			// The net parts and the frame parts below are solid boxes on the OutsideGoal layer.
			// Their tags name the part the ball hit.
			GoalPart(goal, "NetCenter", "Center", new Vector3(0f, 1.22f, 2.6f), new Vector3(7.6f, 2.6f, 0.2f));
			GoalPart(goal, "NetLeft", "Left", new Vector3(-3.76f, 1.22f, 1.3f), new Vector3(0.2f, 2.6f, 2.6f));
			GoalPart(goal, "NetRight", "Right", new Vector3(3.76f, 1.22f, 1.3f), new Vector3(0.2f, 2.6f, 2.6f));
			// The posts are 0.12 thick at x ±3.71, covering x 3.65 to 3.77, just outside the kick
			// detector's edge at 3.66.
			GoalPart(goal, "PostLeft", "FrameSide", new Vector3(-3.71f, 1.22f, 0f), new Vector3(0.12f, 2.44f, 0.12f));
			GoalPart(goal, "PostRight", "FrameSide", new Vector3(3.71f, 1.22f, 0f), new Vector3(0.12f, 2.44f, 0.12f));
			// The crossbar sits at y 2.5, just above the kick detector's top edge at 2.44, and is
			// 7.5 wide so it spans both posts.
			GoalPart(goal, "Bar", "FrameBar", new Vector3(0f, 2.5f, 0f), new Vector3(7.5f, 0.12f, 0.12f));
			// A solid wall 80 wide and 20 tall, centred 6 units behind the goal line (z 106) and 5
			// units up, so it spans y -5 to 15.
			StartKit.Box(StartKit.Make("Enroll", goal.gameObject), new Vector3(0f, 5f, 6f), new Vector3(80f, 20f, 1f), false, "Enroll");

			// A trigger 12 units wide on the Kickline layer at z 80, marking where the kick zone
			// begins.
			StartKit.Box(StartKit.Make("KickLine", null, new Vector3(0f, 0f, KICK_LINE_Z)), new Vector3(0f, 1f, 0f), new Vector3(12f, 2f, 1f), true, "Kickline");
			// The ground is a 1-unit-thick slab centred at y -0.5, so its top is at y 0. It is
			// 1200 long around z 500, covering z -100 to 1100.
			StartKit.Box(StartKit.Make("Ground", null, new Vector3(0f, 0f, 500f)), new Vector3(0f, -0.5f, 0f), new Vector3(60f, 1f, 1200f), false, "Ground");
			return goal;
		}

		/// <summary>
		/// Each goal part gets its own tag and a solid box, so a hit can be told apart by the tag.
		/// </summary>
		static void GoalPart(GoalController goal, string name, string tag, Vector3 center, Vector3 size)
		{
			GameObject part = StartKit.Make(name, goal.gameObject);
			part.tag = tag;
			StartKit.Box(part, center, size, false, "OutsideGoal");
		}

		static ObstructionController BuildObstructions()
		{
			ObstructionController obstruction = StartKit.Make<ObstructionController>("Obstructions", null);
			obstruction.spawnPool = obstruction.gameObject.AddComponent<SpawnPool>();
			// The only obstruction prefab is a flat trigger puddle 1.6 wide, 0.2 high and 3 long.
			ObstructionObjectController water = StartKit.Make<ObstructionObjectController>("Water", null);
			StartKit.Prefab(null, water.gameObject);
			water.rangeGood = 3f;
			water.rangePerfect = 1.5f;
			water.angle = 80f;
			StartKit.Box(water.gameObject, new Vector3(0f, 0.1f, 0f), new Vector3(1.6f, 0.2f, 3f), true, "Water");
			obstruction.poolItems = new List<ObstructionObjectController> { water };
			return obstruction;
		}

		static ItemController BuildItems()
		{
			// The item spawner stands 40 units along the track, halfway to the kick line, and 0.5
			// units above the ground.
			ItemController items = StartKit.Make<ItemController>("Items", null, new Vector3(0f, 0.5f, 40f));
			items.percent = 60f;
			items.maxItems = 3;
			// One value per item type, listed in the loop's order: ExtraScore 50, FireBall 30,
			// Shield 20. These add up to 100.
			items.percents = new List<float> { 50f, 30f, 20f };
			foreach (ItemType type in new ItemType[] { ItemType.ExtraScore, ItemType.FireBall, ItemType.Shield })
			{
				ItemObjectController item = StartKit.Make<ItemObjectController>(type.ToString(), items.gameObject);
				item.itemType = type;
				item.number = 1;
				item.speed = 2f;
				// Items are offset sideways by one lane width (2 units).
				item.localAlphaX = RDefine.LANE_WIDTH;
				item.gameObject.AddComponent<SphereCollider>().isTrigger = true;
				YAnimator bob = StartKit.Make<YAnimator>("Model", item.gameObject);
				bob.yOffset = 0.2f;
				bob.speed = 3f;
				items.itemObjectController.Add(item);
				// The items start inactive. The spawner turns them on.
				item.gameObject.SetActive(false);
			}
			return items;
		}

		static MapController BuildMap()
		{
			MapController map = StartKit.Make<MapController>("Map", null);
			map.spawnPool = map.gameObject.AddComponent<SpawnPool>();
			map.forwardLenght = 100f;
			map.behidLenght = 20f;
			// One length per pool item, in the order Road, Fence.
			map.Lenght = new List<float> { 10f, 10f };
			map.poolItems = new List<GameObject> { StartKit.Prefab(null, new GameObject("Road")), StartKit.Prefab(null, new GameObject("Fence")) };
			// The stadium is a single fixed object at z 50, not part of the map pool.
			map.staticStadium = StartKit.Make("Stadium", null, new Vector3(0f, 0f, 50f));
			return map;
		}
		#endregion

		#region gui
		static GuiManager BuildGui()
		{
			GuiManager gui = StartKit.Make<GuiManager>("UI Root", null, UI_ORIGIN);
			// A virtual height of 960 with an orthographic size of 480, which is half of 960. One
			// GUI unit equals one virtual pixel.
			gui.gameObject.AddComponent<UIRoot>().manualHeight = 960;
			// The UI camera sits 100 units behind the root on z. The UICamera component on it is
			// what the host's HostPress, HostDrag and HostClick drive.
			Camera uiCamera = StartKit.Make<Camera>("UICamera", gui.gameObject, new Vector3(0f, 0f, -100f));
			uiCamera.orthographic = true;
			uiCamera.orthographicSize = 480f;
			uiCamera.gameObject.AddComponent<UICamera>();
			gui.uICamera = uiCamera;
			gui.mainUIController = BuildHud(gui.gameObject);
			BuildNotice(gui.gameObject);
			BuildTutorial(gui.gameObject);
			return gui;
		}

		static MainUIController BuildHud(GameObject root)
		{
			MainUIController hud = StartKit.Make<MainUIController>("HUD", root);
			hud.timePlayGame = 60f;
			hud.trailRenderer = StartKit.Make<TrailRenderer>("Trail", hud.gameObject);
			hud.lblTypeScore = StartKit.Label("TypeScore", hud.gameObject, string.Empty);
			// Each HUD label gets its tweens in group 0, so they start together.
			StartKit.Tween<TweenAlpha>(hud.lblTypeScore.gameObject, 0);
			StartKit.Tween<TweenScale>(hud.lblTypeScore.gameObject, 0);
			StartKit.Tween<TweenPosition>(hud.lblTypeScore.gameObject, 0);
			hud.lblTypeGoalScore = StartKit.Label("TypeGoalScore", hud.gameObject, string.Empty);
			StartKit.Tween<TweenAlpha>(hud.lblTypeGoalScore.gameObject, 0);
			StartKit.Tween<TweenScale>(hud.lblTypeGoalScore.gameObject, 0);
			hud.lblTimeStartup = StartKit.Label("TimeStartup", hud.gameObject, string.Empty);
			StartKit.Tween<TweenScale>(hud.lblTimeStartup.gameObject, 0);
			hud.goTimeTimeOut = StartKit.Label("TimeOut", hud.gameObject, "Time out").gameObject;
			StartKit.Tween<TweenScale>(hud.goTimeTimeOut, 0);
			// The time-out banner starts hidden and is shown by the game's code.
			hud.goTimeTimeOut.SetActive(false);
			hud.ball = StartKit.Sprite("Ball", hud.gameObject, "Ball");
			hud.tapToContinue = StartKit.Label("TapToContinue", hud.gameObject, "Tap to continue");

			WarningController warnings = StartKit.Make<WarningController>("Warnings", hud.gameObject);
			warnings.spawnPool = warnings.gameObject.AddComponent<SpawnPool>();
			// The warning prefab is the only pool item, so it sits at index 0, the value of
			// Warning.Exclamation.
			WarningObjectController warning = StartKit.Make<WarningObjectController>("Warning", null);
			StartKit.Prefab(null, warning.gameObject);
			warning.spIcon = StartKit.Sprite("Icon", warning.gameObject, "Exclamation");
			warnings.poolItems.Add(warning);
			hud.warningController = warnings;

			foreach (string button in new string[] { "Revive", "ResetScore", "Exit" })
			{
				// All three buttons send OnClick to the HUD itself.
				StartKit.Button(button, hud.gameObject, hud.gameObject, "OnClick");
			}

			EffectControlItem effects = StartKit.Make<EffectControlItem>("BoostEffects", hud.gameObject);
			effects.moveDuration = 0.5f;
			// The particle source point is 400 GUI units up, near the top of the 960-unit-high
			// screen. The boost particles are placed under it.
			effects.ScreenPosition = StartKit.Make("ScreenPosition", effects.gameObject, new Vector3(0f, 400f, 0f));
			// The icons' GameObjects are stored in ExtraScore, FireBall and Shield.
			// EffectProgress.BoostIcon picks one by event and shows or hides it.
			effects.ExtraScore = BoostIcon(effects, "ExtraScore", out effects.S_ExtraScore);
			effects.FireBall = BoostIcon(effects, "FireBall", out effects.S_FireBall);
			effects.Shield = BoostIcon(effects, "Shield", out effects.S_Shield);
			return hud;
		}

		static GameObject BoostIcon(EffectControlItem effects, string name, out GameObject particle)
		{
			GameObject icon = StartKit.Sprite(name, effects.gameObject, "Icon" + name).gameObject;
			// The icon starts hidden until ShowBoost sees the matching PlayerUsed event.
			icon.SetActive(false);
			particle = StartKit.Make<ParticleSystem>("S_" + name, effects.ScreenPosition).gameObject;
			// The particle object gets a TweenPosition and starts inactive.
			particle.AddComponent<TweenPosition>();
			particle.SetActive(false);
			return icon;
		}

		static void BuildNotice(GameObject root)
		{
			NoticeViewController notice = StartKit.Make<NoticeViewController>("Notice", root);
			// Everything visible hangs under guiAll, which is turned off below, so the notice
			// starts hidden.
			notice.guiAll = StartKit.Make("All", notice.gameObject);
			notice.txtTitle1 = StartKit.Label("Title1", notice.guiAll, string.Empty);
			notice.txtTitle2 = StartKit.Label("Title2", notice.guiAll, string.Empty);
			notice.txtCaption = StartKit.Label("Caption", notice.guiAll, string.Empty);
			GameObject ok = StartKit.Make("OkGroup", notice.guiAll);
			StartKit.Button("Ok", ok, notice.gameObject, "OkClick");
			GameObject question = StartKit.Make("QuestionGroup", notice.guiAll);
			StartKit.Button("Apply", question, notice.gameObject, "ApplyClick");
			StartKit.Button("Cancel", question, notice.gameObject, "CancelClick");
			// The group order must match RMessageType: OKBtnOnly = 0 for the OK group and Question
			// = 1 for the question group.
			notice.arrGroup = new GameObject[] { ok, question };
			notice.guiAll.SetActive(false);
		}

		static void BuildTutorial(GameObject root)
		{
			TutorialViewController tutorial = StartKit.Make<TutorialViewController>("Tutorial", root);
			// A trigger box 640 x 960 that fills the virtual screen, so a drag anywhere on it is
			// detected.
			tutorial.boxDetectDrag = StartKit.Box(tutorial.gameObject, Vector3.zero, new Vector3(640f, 960f, 1f), true, "Default");
			// Three steps to match TutorialManager's maxStep of 3. Each step has a delay and a
			// hint label, in the same order.
			tutorial.arrDelay = new float[] { 7f, 2f, 3f };
			tutorial.arrGoTutorial = new GameObject[3];
			string[] hints = { "Swipe left", "Swipe right", "Draw from the ball to the goal" };
			for (int i = 0; i < 3; i++)
			{
				tutorial.arrGoTutorial[i] = StartKit.Label("Tutorial" + i, tutorial.gameObject, hints[i]).gameObject;
				StartKit.Tween<TweenAlpha>(tutorial.arrGoTutorial[i], 0);
			}
		}
		#endregion

		#region prefabs
		static void BuildPrefabs()
		{
			// Menu buttons send PlayClick, SettingClick, ScoreClick and AchiClick to the menu
			// object. Button names such as Play, Setting, Exit and Score repeat across screens,
			// and the host's click picks the newest match by path.
			GameObject menu = GuiPrefab("Prefabs/Gui/Menu", "Menu");
			MenuController menuController = menu.AddComponent<MenuController>();
			menuController.lbBest = StartKit.Label("Best", menu, string.Empty);
			menuController.spIconCup = StartKit.Sprite("Cup", menu, string.Empty);
			Buttons(menu, "Play", "Setting", "Score", "Achi");

			GameObject setting = GuiPrefab("Prefabs/Gui/Setting", "Setting");
			SettingController settingController = setting.AddComponent<SettingController>();
			settingController.swtMusic = Switch(setting, "Music");
			// Music and Sound switches. Their state is tied to UserData's isEnableMusic and
			// isEnableSound.
			settingController.swtSound = Switch(setting, "Sound");
			Buttons(setting, "Exit");

			GameObject pause = GuiPrefab("Prefabs/Gui/Pause", "Pause");
			pause.AddComponent<PauseController>();
			Buttons(pause, "Resume", "Setting", "Exit");

			BuildScoreTable();
			BuildResult();
			BuildBoostShop();
			BuildEffects();
		}

		/// <summary>
		/// A screen prefab placed at the GUI root, so that its copy keeps its place once GuiManager
		/// parents it there.
		/// </summary>
		static GameObject GuiPrefab(string path, string name)
		{
			// The object is made at UI_ORIGIN before it is registered, so copies of the prefab
			// keep that world position.
			return StartKit.Prefab(path, StartKit.Make(name, null, UI_ORIGIN));
		}

		static void Buttons(GameObject screen, params string[] names)
		{
			foreach (string name in names)
			{
				// Each button sends its name plus "Click" to the screen object, for example
				// "Resume" sends ResumeClick.
				StartKit.Button(name, screen, screen, name + "Click");
			}
		}

		static SettingSwitch Switch(GameObject parent, string name)
		{
			// Made with no target, then pointed at the button itself. ClickMe then reaches the
			// SettingSwitch added on that same object.
			GameObject button = StartKit.Button(name, parent, null, "ClickMe");
			SettingSwitch settingSwitch = button.AddComponent<SettingSwitch>();
			button.GetComponent<UIButtonMessage>().target = button;
			settingSwitch.lbOn = StartKit.Label("On", button, "ON");
			settingSwitch.lbOff = StartKit.Label("Off", button, "OFF");
			settingSwitch.goSwitch = StartKit.Make("Switch", button);
			// The knob sits 20 units right for on and 20 left for off.
			settingSwitch.posOn = new Vector3(20f, 0f, 0f);
			settingSwitch.posOff = new Vector3(-20f, 0f, 0f);
			return settingSwitch;
		}

		static void BuildScoreTable()
		{
			GameObject table = GuiPrefab("Prefabs/Gui/ScoreTable", "ScoreTable");
			ScoreTableController scoreTable = table.AddComponent<ScoreTableController>();
			// The table's slide tween is in group 10, apart from the group-0 tweens used by most
			// other screens.
			StartKit.Tween<TweenPosition>(table, 10);
			scoreTable.lbTeamScore1 = StartKit.Label("TeamScore1", table, string.Empty);
			scoreTable.lbTeamScore2 = StartKit.Label("TeamScore2", table, string.Empty);
			scoreTable.lbTeamName1 = Flag(table, "Team1", true);
			scoreTable.lbTeamName2 = Flag(table, "Team2", false);
			TimePlayController time = StartKit.Make<TimePlayController>("Time", table);
			time.lblHour = StartKit.Label("Hour", time.gameObject, string.Empty);
			time.lblMin = StartKit.Label("Min", time.gameObject, string.Empty);
			time.lblSec = StartKit.Label("Sec", time.gameObject, string.Empty);
			scoreTable.timePlayController = time;
			scoreTable.obTimeOut = StartKit.Sprite("TimeAlert", table, "TimeAlert").gameObject;
			scoreTable.obTimeOut.SetActive(false);
			Buttons(table, "Pause");

			BoostIngameViewController boosts = StartKit.Make<BoostIngameViewController>("Boosts", table);
			// Four slots, one per ItemType value from HardMode (0) to Shield (3). Each icon's
			// tween group equals its index.
			boosts.arrIcon = new UISprite[4];
			boosts.arrIconOver = new UISprite[4];
			for (int i = 0; i < 4; i++)
			{
				string name = ((ItemType)i).ToString();
				boosts.arrIcon[i] = StartKit.Sprite(name, boosts.gameObject, "Icon" + name);
				StartKit.Tween<TweenScale>(boosts.arrIcon[i].gameObject, i);
				boosts.arrIconOver[i] = StartKit.Sprite("Over", boosts.arrIcon[i].gameObject, "IconOver");
			}
			// The slider object is named TimeProgress.
			boosts.timeProgress = StartKit.Make<UISlider>("TimeProgress", boosts.gameObject);
		}

		static UILabel Flag(GameObject parent, string name, bool isHome)
		{
			FlagViewController flag = StartKit.Make<FlagViewController>(name, parent);
			flag.isHome = isHome;
			flag.isShort = true;
			flag.flag = StartKit.Sprite("Flag", flag.gameObject, string.Empty);
			// The team name label is the flag's second child. The sprite made first is found again
			// from this label's parent in BuildResult.
			flag.name = StartKit.Label("Name", flag.gameObject, string.Empty);
			return flag.name;
		}

		static void BuildResult()
		{
			GameObject result = GuiPrefab("Prefabs/Gui/Result", "Result");
			ResultViewController view = result.AddComponent<ResultViewController>();
			view.goUI = result;
			StartKit.Tween<TweenScale>(result, 0);
			view.lbDate = StartKit.Label("Date", result, string.Empty);
			view.lbScore1 = StartKit.Label("Score1", result, string.Empty);
			view.lbScore2 = StartKit.Label("Score2", result, string.Empty);
			view.lbNameTeam1 = Flag(result, "Team1", true);
			// The label's parent is the flag object, and its only sprite child is the one Flag
			// made. That gives the flag sprite without a separate return value.
			view.spFlagTeam1 = view.lbNameTeam1.transform.parent.GetComponentInChildren<UISprite>();
			view.lbNameTeam2 = Flag(result, "Team2", false);
			view.spFlagTeam2 = view.lbNameTeam2.transform.parent.GetComponentInChildren<UISprite>();
			view.lbGoal = StartKit.Label("Goal", result, string.Empty);
			view.lbGoalPoint = StartKit.Label("GoalPoint", result, string.Empty);
			view.lbGood = StartKit.Label("Good", result, string.Empty);
			view.lbGoodPoint = StartKit.Label("GoodPoint", result, string.Empty);
			view.lbPerfect = StartKit.Label("Perfect", result, string.Empty);
			view.lbPerfectPoint = StartKit.Label("PerfectPoint", result, string.Empty);
			view.lbFinalScore = StartKit.Label("FinalScore", result, string.Empty);
			view.lbBestScore = StartKit.Label("BestScore", result, string.Empty);
			view.lbBestScoreNew = StartKit.Label("BestScoreNew", result, string.Empty);
			// The new-best label scales in its own group 1, apart from the screen's group-0 scale.
			StartKit.Tween<TweenScale>(view.lbBestScoreNew.gameObject, 1);
			view.goX2 = StartKit.Sprite("X2", result, "X2").gameObject;
			view.spIconCup = StartKit.Sprite("Cup", result, string.Empty);
			view.spIconCupNew = StartKit.Sprite("CupNext", result, string.Empty);
			// Six buttons, from NewClick through FaceClick, all sent to the result screen.
			Buttons(result, "New", "Menu", "Score", "Rate", "Achi", "Face");
		}

		static void BuildBoostShop()
		{
			GameObject shop = GuiPrefab("Prefabs/Gui/BoostViewController", "BoostShop");
			BoostViewController view = shop.AddComponent<BoostViewController>();
			view.goShow = shop;
			// Three shop rows; HardMode is left out, unlike the four in-game boost icons.
			ItemType[] types = { ItemType.ExtraScore, ItemType.FireBall, ItemType.Shield };
			view.arrItemView = new BoostItemViewController[types.Length];
			for (int i = 0; i < types.Length; i++)
			{
				BoostItemViewController row = StartKit.Make<BoostItemViewController>(types[i].ToString(), shop);
				row.mytype = types[i];
				row.lbName = StartKit.Label("Name", row.gameObject, string.Empty);
				row.lbDes = StartKit.Label("Des", row.gameObject, string.Empty);
				row.lbAmount = StartKit.Label("Amount", row.gameObject, string.Empty);
				row.spIcon = StartKit.Sprite("Icon", row.gameObject, string.Empty);
				row.spOver = StartKit.Sprite("Over", row.gameObject, "IconOver");
				// The row's status button. Its label is found on it, and a Background sprite is
				// added under it.
				GameObject stt = StartKit.Button("Stt", row.gameObject, row.gameObject, "BtnSttClick");
				row.lbStt = stt.GetComponentInChildren<UILabel>();
				row.spStt = StartKit.Sprite("Background", stt, string.Empty);
				GameObject info = StartKit.Label("Info", row.gameObject, "Info").gameObject;
				// The info label starts at scale zero, so Program's screen dump skips it. The
				// group-1 tween grows it from zero, and the group-2 tween shrinks it back to zero.
				info.transform.localScale = Vector3.zero;
				StartKit.Tween<TweenScale>(info, 1).from = Vector3.zero;
				StartKit.Tween<TweenScale>(info, 2).to = Vector3.zero;
				StartKit.Button("InfoOpen", row.gameObject, row.gameObject, "BtnInfoOpenClick");
				StartKit.Button("InfoClose", row.gameObject, row.gameObject, "BtnInfoCloseClick");
				view.arrItemView[i] = row;
			}
			Buttons(shop, "Back", "Play");
		}

		/// <summary>
		/// A blank effect prefab for each path that ConfigEff lists.
		/// </summary>
		static void BuildEffects()
		{
			// Init is called before configEff is read, so that the effect table is filled here.
			ConfigManager.instance.Init();
			foreach (EffConfig eff in ConfigManager.instance.configEff.GetAllConfig())
			{
				// An effect prefab is made only for paths that Resources.Load does not find
				// already. Two rows with the same path get one prefab. Without one, EffectProgress
				// would find no prefab and show nothing for that event.
				if (Resources.Load(eff.path) == null)
				{
					// The prefab is named after the event type and carries only an empty
					// ParticleSystem.
					StartKit.Prefab(eff.path, new GameObject(eff.type)).AddComponent<ParticleSystem>();
				}
			}
		}
		#endregion
	}
}
