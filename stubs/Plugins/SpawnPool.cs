// Stand-in for the PoolManager plug-in's SpawnPool: hands out copies of prefabs and takes them back for reuse.
using System.Collections.Generic;
using UnityEngine;

public class SpawnPool : MonoBehaviour
{
	private readonly Dictionary<Transform, Transform> prefabOfInstance = new Dictionary<Transform, Transform>();
	private readonly Dictionary<Transform, List<Transform>> despawned = new Dictionary<Transform, List<Transform>>();

	/// <summary>
	/// Returns an active copy of prefab under this pool at the given world pose: a despawned copy
	/// if there is one, else a new one.
	/// </summary>
	public Transform Spawn(Transform prefab, Vector3 pos, Quaternion rot)
	{
		Transform instance = null;
		List<Transform> free;
		if (despawned.TryGetValue(prefab, out free))
		{
			// A copy destroyed meanwhile compares equal to null and is dropped.
			while (instance == null && free.Count > 0)
			{
				instance = free[free.Count - 1];
				free.RemoveAt(free.Count - 1);
			}
		}
		if (instance == null)
		{
			instance = Object.Instantiate(prefab.gameObject, pos, rot).transform;
			prefabOfInstance[instance] = prefab;
		}
		instance.parent = transform;
		instance.position = pos;
		instance.rotation = rot;
		instance.gameObject.SetActive(true);
		return instance;
	}

	/// <summary>
	/// Deactivates a copy this pool spawned and keeps it for the next Spawn of its prefab.
	/// </summary>
	public void Despawn(Transform instance)
	{
		Transform prefab = prefabOfInstance[instance];
		List<Transform> free;
		if (!despawned.TryGetValue(prefab, out free))
		{
			free = new List<Transform>();
			despawned[prefab] = free;
		}
		instance.gameObject.SetActive(false);
		if (!free.Contains(instance))
		{
			free.Add(instance);
		}
	}
}
