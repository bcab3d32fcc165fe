/*
 * Spawns maxEnemy enemies from the Resources prefab at a random z on one of the first two lanes.
 * It then scrolls them every frame and wraps any that fall behind detroyZ.
 */
using UnityEngine;
using System.Collections.Generic;

public class EnemyManager : MonoBehaviour {
	
	public StadiumManager stadium;
	public int maxEnemy;
	float swampZ = 100;
	float detroyZ = -20;
	float enemySpeed = 14;

	List<GameObject> listEnemy = new List<GameObject>();

	public void Init(){
		for (int i = 0; i < maxEnemy; i++) {
			var enemy = (GameObject)Instantiate(Resources.Load("Prefab/Enemy"));
			// Float Random.Range puts z between -20 and 100; the int overload picks lane 0 or 1
			// only.
			Vector3 pos = new Vector3(0,enemy.transform.position.y,Random.Range(detroyZ,swampZ));
			int randomIndex = Random.Range(0,2);
			pos.x = stadium.listLane[randomIndex].pos;
			enemy.transform.position = pos;
			listEnemy.Add(enemy);
		}
	}

	// Use this for initialization
	void Start () {
	}
	// Update is called once per frame
	void Update () {
		foreach (var enemy in listEnemy) {
			// Translate works in local space, so the direction depends on the prefab's rotation.
			// If local forward faces negative world z, an enemy reaching z -20.5 jumps to about
			// 99.5.
			enemy.transform.Translate(0,0,enemySpeed * Time.deltaTime);
			if (enemy.transform.position.z < detroyZ) {
				enemy.transform.Translate(0,0,-120);
			}
		}
	}
}
