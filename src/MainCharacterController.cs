/*
 * Drives the main character: it turns keyboard keys and finger drags into lane changes, game-state
 * calls and kicks, and each frame moves the character forward at a rate chosen by its current
 * status. The drag handlers share the check flag: a drag that begins away from UI arms it, and the
 * first drag move reads its direction for a lane change, then disarms it. A kick goes from Kicking
 * to DrawingTrail when a drag begins on the ball, then on release shoots if the release point hits
 * the goal. Boosts move from dicBoots (owned) to dicUsedBoots (active charges), and BoostChange
 * fires after AddBoot and after a UseBoot or ActiveBoot that succeeds.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
using RProject;

public class MainCharacterController : MonoBehaviour
{
    /// <summary>
    /// Supplies the lane index and forward speed, and receives the lane moves, kicks and animation
    /// calls made here.
    /// </summary>
    public PlayerController playerController;
    /// <summary>
    /// Follows the player's lane through UpdateLane, which is called after every lane change here.
    /// </summary>
    public CameraController cameraController;
    /// <summary>
    /// Chooses how Update moves the character; written only through SetStatus.
    /// </summary>
    public MainCharacterStatus currentStatus;
    /// <summary>
    /// Boost inventory: item type to owned count; a missing key reads as 0 in GetAmountInvenBoot.
    /// </summary>
    public Dictionary<ItemType, int> dicBoots = new Dictionary<ItemType, int>();
    /// <summary>
    /// Active boosts: item type to remaining charges, created in Awake; HardMode, ExtraScore and
    /// FireBall get Int32.MaxValue charges, Shield gets 3.
    /// </summary>
    public Dictionary<ItemType, int> dicUsedBoots;
    /// <summary>
    /// Raised after boost counts change; every call site checks for null first, so it is safe to
    /// leave without subscribers.
    /// </summary>
    [HideInInspector]
    public event Action BoostChange;

    /// <summary>
    /// Slide speed factor counting down from 1; Update moves the character only while it stays
    /// above 0.
    /// </summary>
    private float alphaSlideSpeed;
    /// <summary>
    /// Set when a drag begins away from UI, so that only the first move of that drag can change
    /// lane.
    /// </summary>
    private bool check;
    /// <summary>
    /// Status saved by Pause for Resume to restore.
    /// </summary>
    private MainCharacterStatus beforStop;

    /// <summary>
    /// Subscribes to the gesture events and resets the boost state; ClearUsedBoots reaches the
    /// GameManager singleton, so that instance has to be reachable at this point.
    /// </summary>
    void Awake()
    {
        FingerGestures.OnFingerDragMove+=new FingerGestures.FingerDragMoveEventHandler(FingerGestures_OnFingerDragMove);
        FingerGestures.OnFingerDragBegin+=new FingerGestures.FingerDragBeginEventHandler(FingerGestures_OnFingerDragBegin);
        FingerGestures.OnFingerDragEnd+=new FingerGestures.FingerDragEndEventHandler(FingerGestures_OnFingerDragEnd);
        FingerGestures.OnFingerDown+=new FingerGestures.FingerDownEventHandler(FingerGestures_OnFingerDown);
        alphaSlideSpeed = 1;
        dicUsedBoots = new Dictionary<ItemType, int>();
        ClearUsedBoots();
    }

    /// <summary>
    /// Any tap during the FinishStep game state skips that step, whatever the character is doing.
    /// </summary>
    void FingerGestures_OnFingerDown(int fingerIndex, Vector2 fingerPos)
    {
        if (SingletonMono<GameManager>.instance.currentStatus == GameStatus.FinishStep)
        {
            SingletonMono<GameManager>.instance.SkipFinishStep();
        }
    }

    /// <summary>
    /// The keyboard mirrors the touch controls and game commands (arrows change lane; D, Space, P
    /// and U go to GameManager), then the status picks the forward movement.
    /// </summary>
    void Update()
    {
        if (Input.GetKeyDown(KeyCode.LeftArrow))
        {
            MainPlayerMoveLeft();
        }
        if (Input.GetKeyDown(KeyCode.RightArrow))
        {
            MainPlayerMoveRight();
        }
        if (Input.GetKeyDown(KeyCode.D))
        {
            SingletonMono<GameManager>.instance.SetDoubleScore();
        }
        if (Input.GetKeyDown(KeyCode.Space))
        {
            SingletonMono<GameManager>.instance.PlayerReplay();
        }
        if (Input.GetKeyDown(KeyCode.P))
        {
            SingletonMono<GameManager>.instance.Stop();

        }
        if (Input.GetKeyDown(KeyCode.U))
        {
            SingletonMono<GameManager>.instance.Resume();
        }
        switch (currentStatus)
        {
            case MainCharacterStatus.Alive:
                // Full speed: speed units per second along the local z axis.
                transform.Translate(new Vector3(0,0,playerController.speed*Time.deltaTime));
            break;
            case MainCharacterStatus.Idle:
            break;
            case MainCharacterStatus.Win:
            break;
            case MainCharacterStatus.Lose:
            break;
            case MainCharacterStatus.Fall:
            break;
            case MainCharacterStatus.Slide:           
                // The slide slows to a stop in 1/1.6 ≈ 0.625 s. The factor is reset to 1 as each
                // slide begins.
                alphaSlideSpeed -= Time.deltaTime * 1.6f;
                // Once the factor reaches 0 or below, the character stays put until another status
                // is set. At 60 fps each frame subtracts about 0.027, so after 30 frames the
                // factor is about 0.2.
                if (alphaSlideSpeed>0)
                {
                    transform.Translate(new Vector3(0,0,playerController.speed*alphaSlideSpeed*Time.deltaTime));
                }
               
            break;
            case MainCharacterStatus.Amercement:
                // Moves at one fifth of full speed: with speed 10 that is 2 units per second.
                transform.Translate(new Vector3(0, 0, playerController.speed * 2f / 10f * Time.deltaTime));
            break;
            case MainCharacterStatus.Kicking:
            break;
            case MainCharacterStatus.DrawingTrail:
            break;
            case MainCharacterStatus.Pause:
            break;
            default:
            break;
        }      
    }

    /// <summary>
    /// Only writes the field, so callers do any camera or player work themselves.
    /// </summary>
    public void SetStatus(MainCharacterStatus status)
    {
        currentStatus = status;
    }

    public bool PlayerAlive()
    {
        return currentStatus == MainCharacterStatus.Alive;
    }

    /// <summary>
    /// The camera update comes after the move so that it reads the new currentLane.
    /// </summary>
    public void MainPlayerMoveRight()
    {
        playerController.MoveRight();
   	    cameraController.UpdateLane(playerController.currentLane);
    }
    public void MainPlayerMoveLeft()
    {
        playerController.MoveLeft();
        cameraController.UpdateLane(playerController.currentLane);
    }

    /// <summary>
    /// Same order as a lane move: the player sets its lane first, then the camera takes it.
    /// </summary>
    public void Init()
    {
        playerController.Init();
        cameraController.UpdateLane(playerController.currentLane);
    }

    public void PlayerFall()
    {
        SetStatus(MainCharacterStatus.Fall);
        cameraController.PauseCamera();        
    }
    public void PlayerSlide()
    {
        // Resetting the factor here makes every slide start from full speed.
        alphaSlideSpeed = 1;
        SetStatus(MainCharacterStatus.Slide);
        cameraController.PauseCamera();
    }
    /// <summary>
    /// Stops the camera, whereas fall and slide pause it.
    /// </summary>
    public void PlayerAmercement()
    {
        SetStatus(MainCharacterStatus.Amercement);
        cameraController.StopCamera();
    }

    public void PlayerIdle()
    {
        SetStatus(MainCharacterStatus.Idle);
    }

    public void PlayerReplay()
    {
    }

    /// <summary>
    /// Puts the character back at the world origin in Idle, ready for StartGame, with the slide
    /// factor reset.
    /// </summary>
    public void LoadMission()
    {
        playerController.Revive();
        cameraController.PlayerRevive();
        SetStatus(MainCharacterStatus.Idle);
        transform.position = Vector3.zero;
        alphaSlideSpeed = 1;
    }

    /// <summary>
    /// Alive makes Update move the character forward while the player runs.
    /// </summary>
    public void StartGame()
    {
        SetStatus(MainCharacterStatus.Alive);
        playerController.SetStatus(PlayerStatus.Running);
    }

    /// <summary>
    /// Idle stops forward motion; an animation speed of 0 freezes the pose.
    /// </summary>
    public void FinishGame()
    {
        SetStatus(MainCharacterStatus.Idle);
        playerController.SetAnimationSpeed(0);
    }

    /// <summary>
    /// Ending any drag disarms the lane-change flag. If a trail is being drawn, the release point
    /// is tested against the goal; Vector3.zero from that test means no hit, and no kick is made.
    /// </summary>
    void FingerGestures_OnFingerDragEnd(int fingerIndex, Vector2 fingerPos)
    {
        check = false;
        if (currentStatus == MainCharacterStatus.DrawingTrail)
        {
            var newfingerPos = new Vector3(fingerPos.x, fingerPos.y, 0);
            var detectpass = SingletonMono<GameManager>.instance.teamBController.DetectPositionClickOnGoal(newfingerPos);
            if (detectpass != Vector3.zero) // detect check touch on goal vs trail
            {
                // The kick takes the point on the goal and the current trail height from the UI.
                SingletonMono<GameManager>.instance.mainCharacterController.playerController.Kicking(detectpass, SingletonMono<GuiManager>.instance.mainUIController.GetHeightOfTrail());
            }
        }
    }

    void FingerGestures_OnFingerDragBegin(int fingerIndex, Vector2 fingerPos, Vector2 startPos)
    {

        // Drags that start over a UI element are ignored, so pressing UI neither arms a lane
        // change nor starts a trail.
        if (UICamera.hoveredObject == null)
        {
            
			check = true;

			Vector3 newfingerPos = new Vector3(fingerPos.x,fingerPos.y,0);
			bool detectBall = playerController.MyRayCast(newfingerPos);
			
			// Only a drag that starts on the ball while in Kicking begins drawing a trail.
			if (detectBall == true && currentStatus == MainCharacterStatus.Kicking)
			{
				SetStatus(MainCharacterStatus.DrawingTrail);
			}
			return;


        }

    }

    /// <summary>
    /// Only the first move after an armed drag begin can change lane; check is cleared whether or
    /// not it did. Example: delta (5, 2) is mostly horizontal and positive, so the player moves
    /// right; delta (1, 4) is mostly vertical and changes nothing.
    /// </summary>
    void FingerGestures_OnFingerDragMove(int fingerIndex, Vector2 fingerPos, Vector2 delta)
    {
		if (check)
        {
			// Left right move
			bool detectSwitchLaneByGesture = Mathf.Abs(delta.y) < Mathf.Abs(delta.x);
			if (detectSwitchLaneByGesture)
			{
				if (delta.x >0)
				{
					MainPlayerMoveRight();
				}
				else if (delta.x <0)
				{
					MainPlayerMoveLeft();
				}
				
			}
			check = false;
		}

        // While drawing, each move drags the trail to the finger.
        if (currentStatus == MainCharacterStatus.DrawingTrail)
        {
            SingletonMono<GuiManager>.instance.mainUIController.SetTrailPosition(fingerPos);
        }
    }

    /// <summary>
    /// Revives the player and restores forward motion; the camera follows the player's current
    /// lane.
    /// </summary>
    public void Revive(int lane)
    {
        playerController.Revive();
        SetStatus(MainCharacterStatus.Alive);
        cameraController.UpdateLane(playerController.currentLane);
    }

    /// <summary>
    /// Both branches set the matching status and pass the result on to the player.
    /// </summary>
    public void PlayerWinOrLose(bool isWin)
    {
        if (isWin)
        {
            SetStatus(MainCharacterStatus.Win);
            playerController.PlayerWinOrLose(isWin);         
        }
        else
        {
            SetStatus(MainCharacterStatus.Lose);
            playerController.PlayerWinOrLose(isWin);
        }
    }
    /// <summary>
    /// Stops forward motion and turns the camera to the goal, ready for the drag-to-kick sequence.
    /// </summary>
    public void PlayerKicking()
    {
        SetStatus(MainCharacterStatus.Kicking);
        cameraController.LookAtGoal();
    }
    /// <summary>
    /// Adds the goalkeeper's current detect score to the player's score, then sets that score to
    /// Done before the player plays its goal.
    /// </summary>
    public void GoalGoalGoal()
    {
        SingletonMono<GameManager>.instance.PlayerPlusScore(SingletonMono<GameManager>.instance.teamBController.goalController.goalKeeperController.currentEnemyDetectScore);
        SingletonMono<GameManager>.instance.teamBController.goalController.goalKeeperController.currentEnemyDetectScore = EnemyDetectScore.Done;

        playerController.GoalGoalGoal();
    }

    public void Revet()
    {
        playerController.Revet();
    }

    public void PlayerLoseAmercement()
    {
        playerController.SetStatus(PlayerStatus.LoseAmercement);
    }


    /// <summary>
    /// Saves the current status so Resume can put it back.
    /// </summary>
    public void Pause()
    {
        beforStop = currentStatus;
        SetStatus(MainCharacterStatus.Pause);
        playerController.Pause();
    }

    public void Resume()
    {
        SetStatus(beforStop);
        playerController.Resume();
    }

    #region BOOST
    /// <summary>
    /// Adds number to the owned count, creating the entry when it is absent. Example: with 2
    /// Shields owned, AddBoot(Shield, 3) leaves 5.
    /// </summary>
    public void AddBoot(ItemType itemType, int number)
    {
        if (dicBoots.ContainsKey(itemType))
        {
            dicBoots[itemType] += number;
        }
        else
        {
            dicBoots[itemType] = number;
        }
        if (BoostChange != null)
        {
            BoostChange();
        }
    }

    /// <summary>
    /// Activates one owned boost only when at least one is owned and the type has no active charges
    /// left, so each type runs one activation at a time. Known types get their charges; any other
    /// type gets none but still costs one from the inventory.
    /// </summary>
    public void UseBoot(ItemType itemType)
    {
        if (dicBoots.ContainsKey(itemType) && dicBoots[itemType]>0)
        {
            if (!dicUsedBoots.ContainsKey(itemType)||dicUsedBoots.ContainsKey(itemType)&&dicUsedBoots[itemType]<=0)
            {
                switch (itemType)
                {
                    case ItemType.HardMode:
                        dicUsedBoots[itemType] = System.Int32.MaxValue;
                        break;
                    case ItemType.ExtraScore:
                        dicUsedBoots[itemType] = System.Int32.MaxValue;
                        break;
                    case ItemType.FireBall:
                        dicUsedBoots[itemType] = System.Int32.MaxValue;
                        break;
                    case ItemType.Shield:
                        dicUsedBoots[itemType] = 3;
                        break;
                    default:
                        break;
                }
                dicBoots[itemType]--;
                if (BoostChange != null)
                {
                    BoostChange();
                }
            }
        }
    }

    /// <summary>
    /// Returns an active boost to the inventory: clears its GameManager status (HardMode has none),
    /// drops its charges and adds one back through AddBoot, which raises BoostChange.
    /// </summary>
    public void UnUseBoot(ItemType itemType)
    {
        if (dicUsedBoots.ContainsKey(itemType))
        {
            switch (itemType)
            {
                case ItemType.HardMode:

                    break;

                case ItemType.ExtraScore:
                    
                    SingletonMono<GameManager>.instance.SetAllStatus(AllStatus.PlayerUnUseExtraScore);
                    break;
                case ItemType.FireBall:
                    SingletonMono<GameManager>.instance.SetAllStatus(AllStatus.PlayerUnUseFireBall);
                    break;
                case ItemType.Shield:
                    SingletonMono<GameManager>.instance.SetAllStatus(AllStatus.PlayerUnUseShield);
                    break;
                default:
                    break;
            }
            dicUsedBoots.Remove(itemType);
            AddBoot(itemType, 1);
        }
    }

    public int GetAmountInvenBoot(ItemType itemType)
    {
        if (dicBoots.ContainsKey(itemType))
        {
            return dicBoots[itemType];
        }
        return 0;
    }

    /// <summary>
    /// Remaining charges, or 0 when the type is not active.
    /// </summary>
    public int GetAmountActiveBoot(ItemType itemType)
    {
        if (dicUsedBoots.ContainsKey(itemType))
        {
            return dicUsedBoots[itemType];
        }
        return 0;
    }

    /// <summary>
    /// Empties the active boosts and clears all three boost statuses in GameManager; the inventory
    /// is kept.
    /// </summary>
    public void ClearUsedBoots()
    {
        dicUsedBoots.Clear();

        SingletonMono<GameManager>.instance.SetAllStatus(AllStatus.PlayerUnUseExtraScore);
        SingletonMono<GameManager>.instance.SetAllStatus(AllStatus.PlayerUnUseFireBall);
        SingletonMono<GameManager>.instance.SetAllStatus(AllStatus.PlayerUnUseShield);
    }

    /// <summary>
    /// Spends one charge of an active boost, returning false when none is left. When ExtraScore,
    /// FireBall or Shield reaches 0, its GameManager status is cleared; the entry stays at 0, which
    /// lets UseBoot activate it again. Example: a new Shield goes 3, 2, 1, 0 over three calls, and
    /// the fourth returns false.
    /// </summary>
    public bool ActiveBoot(ItemType itemType)
    {
        if (dicUsedBoots.ContainsKey(itemType)&&dicUsedBoots[itemType]>0)
        {
            dicUsedBoots[itemType]--;
            switch (itemType)
            {
                case ItemType.HardMode:

                    break;
                case ItemType.ExtraScore:
                    if (dicUsedBoots[itemType]<=0)
                    {
                        SingletonMono<GameManager>.instance.SetAllStatus(AllStatus.PlayerUnUseExtraScore);
                    }

                    break;
                case ItemType.FireBall:
                    if (dicUsedBoots[itemType] <= 0)
                    {
                        SingletonMono<GameManager>.instance.SetAllStatus(AllStatus.PlayerUnUseFireBall);
                    }
                    break;
                case ItemType.Shield:
                    if (dicUsedBoots[itemType] <= 0)
                    {
                        SingletonMono<GameManager>.instance.SetAllStatus(AllStatus.PlayerUnUseShield);
                    }
                    break;
                default:
                    break;
            }
            if (BoostChange != null)
            {
                BoostChange();
            }
            return true;
        }
        return false;
    }

    /// <summary>
    /// Lists the types with charges left; entries at 0 are skipped.
    /// </summary>
    public List<ItemType> GetListActiveBoot()
    {
        List<ItemType> re = new List<ItemType>();
        foreach (var boot in dicUsedBoots)
        {
            if (boot.Value>0)
            {
                re.Add(boot.Key);
            }
        }
        return re;
    }

#endregion
}
