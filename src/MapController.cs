/*
 * Streams road and fence pieces from a spawn pool along the z axis so that the track ahead of the
 * player keeps going, and returns pieces left behind to the pool. Each frame it spawns a piece if
 * the newest one is less than forwardLenght ahead of the player, despawns the oldest if it is more
 * than behidLenght behind, and keeps the stadium at a fixed z offset from the player. Both lists
 * are kept oldest first, which spawning and despawning rely on; Init creates them.
 */
using UnityEngine;
using System.Collections.Generic;

public class MapController : MonoBehaviour
{
    public float forwardLenght;
    public float behidLenght;
    /// <summary>
    /// Piece lengths: index 0 for road, 1 for fence, matching the poolItems indices.
    /// </summary>
    public List<float> Lenght;

    public SpawnPool spawnPool;
    public List<GameObject> poolItems;// prefabs
    private Vector3 startPositionStadium;
    public List<GameObject> roadSpawned;
    public List<GameObject> fenceSpawned;

    public GameObject staticStadium;
	void Start ()
	{
	    startPositionStadium = staticStadium.transform.position;
	}
	
	/// <summary>
	/// At most one piece per list is spawned and one despawned per frame, so a large jump in player
	/// z is made up over several frames.
	/// </summary>
	void Update ()
	{
        AutoSpawnRoad();
        AutoSpawnFence();
	    DespawnRoad();
	    DespawnFence();

	    AutoMoveStadium();
     }

    public void Init()
    {
        roadSpawned = new List<GameObject>();
        fenceSpawned = new List<GameObject>();
    }

    public void AutoSpawnRoad()
    {
        // With an empty list the newest z counts as 0. Example: forwardLenght 100, newest road at
        // z 80, player at z 0; 80 < 100, so another piece goes at z 80 plus Lenght[0].
        Vector3 viTri = Vector3.zero;
        if (roadSpawned.Count != 0)
        {
            var objmin = roadSpawned[roadSpawned.Count - 1];
            viTri = objmin.transform.position;
        }
        if (viTri.z - SingletonMono<GameManager>.instance.mainCharacterController.playerController.transform.position.z < forwardLenght)
        {
            SpawnRoad();
        }
    }
    public void AutoSpawnFence()
    {
        Vector3 viTri = Vector3.zero;
        if (fenceSpawned.Count != 0)
        {
            var objmin = fenceSpawned[fenceSpawned.Count - 1];
            viTri = objmin.transform.position;
        }
        if (viTri.z - SingletonMono<GameManager>.instance.mainCharacterController.playerController.transform.position.z < forwardLenght)
        {
            SpawnFence();
        }
    }
    public void AutoMoveStadium()
    {
        // Only z follows the player; x and y stay where they are.
        staticStadium.transform.position = new Vector3(staticStadium.transform.position.x, staticStadium.transform.position.y, SingletonMono<GameManager>.instance.mainCharacterController.playerController.transform.position.z + startPositionStadium.z);
    }
    public void SpawnRoad()
    {
        // The first piece goes at the origin; each later one goes one length past the newest.
        if (roadSpawned.Count != 0)
        {
            var objmin = roadSpawned[roadSpawned.Count - 1];
            Vector3 vitri = objmin.transform.position;
            Vector3 nextPosition = vitri + new Vector3(0, 0, Lenght[0]);

            var Obj = Spawn(0, nextPosition);
            roadSpawned.Add(Obj);
        }
        else
        {
            var Obj = Spawn(0, Vector3.zero);
            roadSpawned.Add(Obj);
        }
    }
    public void SpawnFence()
    {
        if (fenceSpawned.Count != 0)
        {
            var objmin = fenceSpawned[fenceSpawned.Count - 1];
            Vector3 vitri = objmin.transform.position;
            Vector3 nextPosition = vitri + new Vector3(0, 0, Lenght[1]);

            var Obj = Spawn(1, nextPosition);
            fenceSpawned.Add(Obj);
        }
        else
        {
            var Obj = Spawn(1, Vector3.zero);
            fenceSpawned.Add(Obj);
        }
    }

    void DespawnRoad()
    {
        // Only the oldest piece, at index 0, is checked.
        if (roadSpawned.Count != 0)
        {
            if (SingletonMono<GameManager>.instance.mainCharacterController.playerController.transform.position.z - roadSpawned[0].transform.position.z > behidLenght)
            {
                Despawn(roadSpawned[0]);
                roadSpawned.RemoveAt(0);
            }
       }
    }
    void DespawnFence()
    {
        if (fenceSpawned.Count != 0)
        {
            if (SingletonMono<GameManager>.instance.mainCharacterController.playerController.transform.position.z - fenceSpawned[0].transform.position.z > behidLenght)
            {
                Despawn(fenceSpawned[0]);
                fenceSpawned.RemoveAt(0);
            }
        }
    }

    public GameObject Spawn(int ID, Vector3 position)
    {
        // ID indexes poolItems, and the piece takes that prefab's rotation.
        return spawnPool.Spawn(poolItems[ID].transform, position, poolItems[ID].transform.rotation).gameObject;
    }
    public void Despawn(GameObject obj)
    {
        spawnPool.Despawn(obj.transform);
    }
}
