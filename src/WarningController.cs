/*
 * Tracks warning objects taken from a SpawnPool. Init runs from Start and spawns ten Exclamation
 * warnings, then despawns them at once, leaving instances in the pool. Spawned warnings stay in
 * warningObjectSpawned until DespawnAll or DespawnWarningObject returns them.
 */
using UnityEngine;
using System.Collections.Generic;
using RProject;

public class WarningController : MonoBehaviour {

	public List<WarningObjectController> poolItems;
	public List<WarningObjectController> warningObjectSpawned;

	public SpawnPool spawnPool;

	// Use this for initialization
	void Start () {
		Init ();
	}
	
	void Init(){
		warningObjectSpawned = new List<WarningObjectController>();
		for (int i=0; i<10; i++) {
			this.SpawnWarnigObject(Warning.Exclamation);
		}

		DespawnAll ();
	}

	public WarningObjectController SpawnWarnigObject(Warning type){
		Vector3 position = Vector3.zero;
		GameObject go = Spawn ((int) type, position);

		WarningObjectController warningObjectController = go.GetComponent<WarningObjectController>();
		warningObjectSpawned.Add (warningObjectController);

		return warningObjectController;
	}

	public void DespawnAll(){
		// Always takes element 0 because each despawn shrinks the list; a foreach over it would
		// fail once the list changes.
		while (warningObjectSpawned.Count != 0) {
			this.DespawnWarningObject(warningObjectSpawned[0]);
		}
	}

	public void DisableAll(){
		foreach (WarningObjectController item in warningObjectSpawned) {
			// Only hides the objects; they stay listed in warningObjectSpawned and are not
			// despawned.
			item.gameObject.SetActiveRecursively(false);
		}
	}

	void DespawnWarningObject(WarningObjectController obs){
		warningObjectSpawned.Remove (obs);
		Despawn (obs.gameObject);
	}

	public GameObject Spawn(int ID, Vector3 position){
		// The Warning value cast to int indexes poolItems, so both orders must match; rotation
		// comes from the prefab.
		return spawnPool.Spawn(poolItems[ID].transform,
		                       position,
		                       poolItems[ID].transform.rotation).gameObject;
	}
	public void Despawn(GameObject obj){
		spawnPool.Despawn (obj.transform);
	}
}
