/*
 * Load hands Build to Engine.BuildScene. Build creates each object through StartKit and then links
 * them, so the stadium comes before the player and the enemy manager that refer to it, and
 * ProcessPlay comes last because it takes all three.
 */
using UnityEngine;

namespace Start
{
	/// <summary>
	/// The lane prototype's start: ProcessPlay with the stadium, the enemies streaming past and the
	/// runner with its three clips.
	/// </summary>
	public static class PrototypeStart
	{
		public static void Load()
		{
			Engine.BuildScene(Build);
		}

		static void Build()
		{
			StadiumManager stadium = StartKit.Make<StadiumManager>("Stadium", null);
			stadium.laneSpace = 3.592294f;
			StartKit.Make("EVR_Stadium_Floor", stadium.gameObject);
			StartKit.Make("EVR_Stadium_Baner", stadium.gameObject);

			PlayerMain player = StartKit.Make<PlayerMain>("Player", null);
			player.stadium = stadium;
			player.moveLeftRightTime = 0.3f;
			Animation anim = player.gameObject.AddComponent<Animation>();
			StartKit.Clip(anim, "Player_Chay_01", 0.7f, WrapMode.Loop);
			StartKit.Clip(anim, "Player_QuaTrai_01", 0.4f, WrapMode.Once);
			StartKit.Clip(anim, "Player_QuaPhai_01", 0.4f, WrapMode.Once);

			EnemyManager enemies = StartKit.Make<EnemyManager>("EnemyManager", null);
			enemies.stadium = stadium;
			enemies.maxEnemy = 6;
			// The enemy is registered under the resource path Prefab/Enemy through
			// StartKit.Prefab. The 180-degree yaw turns it about the vertical axis before
			// EnemyBasic is added.
			GameObject enemy = StartKit.Prefab("Prefab/Enemy", new GameObject("Enemy"));
			enemy.transform.rotation = Quaternion.Euler(0f, 180f, 0f);
			enemy.AddComponent<EnemyBasic>();

			ProcessPlay process = StartKit.Make<ProcessPlay>("ProcessPlay", null);
			process.stadiumManager = stadium;
			process.enemyManager = enemies;
			process.player = player;
		}
	}
}
