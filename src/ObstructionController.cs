/*
 * Spawns and clears obstruction objects for the current mission through a shared SpawnPool.
 * LoadMission despawns everything tracked in obstructionObjectSpawned, then reads the mission's
 * config records and spawns only those of type Obstruction. Each record's poolIndex picks the
 * prefab from poolItems. The tracking list is created in Start, so spawning or loading before
 * Start would hit a null list.
 */
using UnityEngine;
using System.Collections.Generic;

public class ObstructionController : MonoBehaviour
{
	public List<ObstructionObjectController> poolItems;
	
	public List<ObstructionObjectController> obstructionObjectSpawned;
	
	public SpawnPool spawnPool;

	List<ConfigMissionRecord> missionRecords;

	void Start () 
	{
		obstructionObjectSpawned = new List<ObstructionObjectController>();
	}

	void Update () {
	
	}

	public void Init()
	{

	}

	public void LoadMission()
	{
		DespawnAll();
		LoadNewMission();
	}

	void LoadNewMission()
	{
		missionRecords = Singleton<ConfigManager>.instance.configMission.GetConfigMissionByMission(SingletonMono<GameManager>.instance.mission);

		foreach(ConfigMissionRecord record in missionRecords)
		{
			SpawnObstruction(record);
		}
	}

	public void SpawnObstruction(ConfigMissionRecord record)
	{	
		if(record.enemyType == RProject.EnemyType.Obstruction)
		{
			Vector3 positionMissionItem = record.PositionSpawn;
			GameObject objectSpawned =  Spawn(record.poolIndex, positionMissionItem);
			ObstructionObjectController obs = objectSpawned.GetComponent<ObstructionObjectController>();
			obs.Init();
			obstructionObjectSpawned.Add(obs);
		}
	}

	void DespawnAll ()
	{
		// Each pass removes the first entry, so the loop ends once the list is empty; a foreach
		// here would fail because the list changes underneath it.
		while(obstructionObjectSpawned.Count != 0)
		{
			DespawnObstruction(obstructionObjectSpawned[0]);
		}
	}

	void DespawnObstruction(ObstructionObjectController obs)
	{	
		obstructionObjectSpawned.Remove(obs);
		Despawn(obs.gameObject);
	}

	public GameObject Spawn(int ID, Vector3 position)
	{
		// ID must be a valid poolItems index, and the spawned object takes the prefab's own
		// rotation.
		return spawnPool.Spawn(poolItems[ID].transform, position, poolItems[ID].transform.rotation).gameObject;
	}

	public void Despawn(GameObject obj)
	{
		spawnPool.Despawn(obj.transform);
	}
}
