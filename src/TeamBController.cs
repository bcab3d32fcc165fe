/*
 * Spawns and tracks the opposing side for a mission: LoadMission clears the list, spawns one
 * object per Common config record, sets the Start status and resets the goal. AutoSpawnEnemy steps
 * a small status machine, and SpawnGoal places the goal ahead of the main character. Pause, Resume
 * and PlayerWinOrLose are forwarded to the spawned characters and the goal. Init must run before
 * any spawn, since it creates teamBSpawned.
 */
using UnityEngine;
using System.Collections.Generic;
using RProject;

public class TeamBController : MonoBehaviour
{
	public List<CharacterController> poolItems;
	/// <summary>
	/// Kept in spawn order, so index 0 is the oldest and is removed first by DespawnImmediate.
	/// </summary>
	public List<CharacterController> teamBSpawned;

	public SpawnPool spawnPool;
	public float distanceSpawn;
	public float behidLenght;

	List<ConfigMissionRecord> missionRecords;

	TeamBStatus currentStatus;

	public GoalController goalController;

	public int indexTexture;

	float timeWaitingForWave;
	TeamBStatus beforStatus;

	// Use this for initialization
	void Start()
	{
	
	}

	// Update is called once per frame
	void Update()
	{
		
	}

	#region public function
	public void Init ()
	{
		teamBSpawned = new List<CharacterController>();
	}

	void LoadNewMission ()
	{
		missionRecords = Singleton<ConfigManager>.instance.configMission.GetConfigMissionByMission(SingletonMono<GameManager>.instance.mission);
		foreach(ConfigMissionRecord record in missionRecords)
		{
			SpawnEnemy(record);
		}
		goalController.LoadNewMission();
	}

	/// <summary>
	/// Each call advances one step: Start to SpawnEnemy, then to Waiting with the wave timer reset;
	/// SpawnGoal places the goal and moves to Pause.
	/// </summary>
	public void AutoSpawnEnemy ()
	{
		switch (this.currentStatus) {
		case TeamBStatus.None:
			break;
		case TeamBStatus.Start:
			SetStatus(TeamBStatus.SpawnEnemy);
			break;
		case TeamBStatus.SpawnEnemy:
			timeWaitingForWave = 0;
			SetStatus(TeamBStatus.Waiting);
			break;
		case TeamBStatus.Waiting:
			break;
		case TeamBStatus.SpawnGoal:
			SpawnGoal();
			break;
		case TeamBStatus.Pause:
			break;
		default:
			break;
		}
	}

	void SetStatus (TeamBStatus status){
		this.currentStatus = status;
	}


	public void SpawnGoal ()
	{
		goalController.transform.position = new Vector3(0.0f, 0.0f, SingletonMono<GameManager>.instance.mainCharacterController.transform.position.z + this.distanceSpawn);
		SetStatus(TeamBStatus.Pause);
	}

	public void DespawnGoal(){
		goalController.transform.position = new Vector3 (1000.0f, 1000.0f, 1000.0f);
	}

	public void SpawnEnemy (ConfigMissionRecord record)
	{
		// Records of any other enemy type are skipped.
		if (record.enemyType == EnemyType.Common) {
			Vector3 pos = record.PositionSpawn;
			GameObject item = Spawn(record.poolIndex, pos);
			CharacterController enemyController = item.GetComponent<CharacterController>();
			enemyController.Init(record.speed, record.rangeAttack, record.rangeSlide, record.speedSlide, record.alphaZSlide);
			enemyController.SetWarningObject();
			this.teamBSpawned.Add(enemyController);
		}
	}

	void DespawnEnemy ()
	{
		if (this.teamBSpawned.Count != 0) {
			// Removes at most one object per call, once the player is more than behidLenght ahead
			// of the oldest in z.
			if (SingletonMono<GameManager>.instance.mainCharacterController.playerController.transform.position.z - this.teamBSpawned[0].transform.position.z > behidLenght) {
				DespawnImmediate();
			}
		}

	}

	public void DespawnEnemy(EnemyController enemyController){
		this.Despawn(enemyController.gameObject);
		this.teamBSpawned.Remove(enemyController);
	}

	public void DespawnReferee(RefereeController refereeController){
		this.Despawn(refereeController.gameObject);
		this.teamBSpawned.Remove(refereeController);
	}

	/// <summary>
	/// Precondition: the list is non-empty, or the indexer throws.
	/// </summary>
	void DespawnImmediate (){
		
		this.Despawn (this.teamBSpawned[0].gameObject);
		this.teamBSpawned.RemoveAt (0);
	}

	public GameObject Spawn (int ID, Vector3 position)
	{
		// The ID selects the prefab in poolItems; the spawned copy takes the prefab's rotation.
		return this.spawnPool.Spawn (this.poolItems [ID].transform, position, this.poolItems [ID].transform.rotation).gameObject;
	}

	public void Despawn (GameObject obj)
	{
		this.spawnPool.Despawn (obj.transform);
	}

	public void Pause(){
		// Saved before SetStatus overwrites it, for Resume.
		this.beforStatus = this.currentStatus;
		foreach (CharacterController characterController in teamBSpawned) {
			characterController.Pause();
		}
		goalController.goalKeeperController.Pause();
		SetStatus(TeamBStatus.Pause);
	}

	public void Resume(){
		SetStatus(this.beforStatus);
		foreach (CharacterController characterController in teamBSpawned) {
			characterController.Resume();
		}
		goalController.goalKeeperController.Resume();
	}

	public void StopSoccer(){
		foreach (CharacterController characterController in teamBSpawned) {
			// The as cast is null for other types such as referees, so only enemies are paused and
			// the team status is unchanged.
			if((characterController as EnemyController) != null){
				characterController.Pause();
			}
		}
	}

	public void LoadMission(){
		// Despawning front to back empties the list before the new records spawn.
		while (this.teamBSpawned.Count != 0)
		{
			DespawnImmediate();
		}
		this.LoadNewMission();
		SetStatus(TeamBStatus.Start);
		goalController.PlayerRevive();
	}

	public Vector3 DetectPositionClickOnGoal (Vector3 pos)
	{
		return goalController.MyRayCast(pos);
	}

	public void PlayerWinOrLose (bool isWin)
	{
		if (isWin) {
			goalController.PlayerWinOrLose(isWin);
		} else {
			goalController.PlayerWinOrLose(isWin);
		}
		
	}

	public void RandomTexture ()
	{
		this.indexTexture = UnityEngine.Random.Range (0, 3);
	}
	#endregion
}
