// The maker's framework (RProject): shows the effect that ConfigEff lists for a game event.
using System.Collections;
using GFramework;
using UnityEngine;

namespace RProject
{
	public class EffectProgress : MonoBehaviour
	{
		/// <summary>Seconds an effect stays before it is destroyed.</summary>
		public float lifeTime = 1.5f;
		/// <summary>The HUD's boost icons and the particles that fly from them.</summary>
		public EffectControlItem effectControlItem;

		/// <summary>
		/// Instantiates the event's prefab (ConfigEff: type = the event's name, path = the prefab's
		/// Resources path) where it happens: at the ball's body for Ball* events, else at the runner. Events
		/// with no row, or whose prefab is missing, show nothing.
		/// </summary>
		public void EffectProgessEvent(AllStatus allStatus)
		{
			ShowBoost(allStatus);
			ConfigEff configEff = ConfigManager.instance.configEff;
			if (configEff == null)
				return;
			EffConfig config = configEff.GetConfigByType(allStatus.ToString());
			if (config == null)
				return;
			GameObject prefab = Resources.Load(config.path) as GameObject;
			if (prefab == null)
				return;
			GameObject effect = Instantiate(prefab, GetEventPosition(allStatus), Quaternion.identity);
			StartCoroutine(DestroyLater(effect));
		}

		/// <summary>
		/// A boost used when a mission starts shows its icon and flies the particles of the boosts in use
		/// from their icons to the screen point; a boost used up hides its icon and the particles.
		/// </summary>
		private void ShowBoost(AllStatus allStatus)
		{
			switch (allStatus)
			{
			case AllStatus.PlayerUsedExtraScore:
			case AllStatus.PlayerUsedFireBall:
			case AllStatus.PlayerUsedShield:
				BoostIcon(allStatus).SetActive(true);
				effectControlItem.ShowEF();
				break;
			case AllStatus.PlayerUnUseExtraScore:
			case AllStatus.PlayerUnUseFireBall:
			case AllStatus.PlayerUnUseShield:
				BoostIcon(allStatus).SetActive(false);
				effectControlItem.hidePar();
				break;
			}
		}

		private GameObject BoostIcon(AllStatus allStatus)
		{
			if (allStatus == AllStatus.PlayerUsedExtraScore || allStatus == AllStatus.PlayerUnUseExtraScore)
				return effectControlItem.ExtraScore;
			if (allStatus == AllStatus.PlayerUsedFireBall || allStatus == AllStatus.PlayerUnUseFireBall)
				return effectControlItem.FireBall;
			return effectControlItem.Shield;
		}

		private Vector3 GetEventPosition(AllStatus allStatus)
		{
			MainCharacterController main = GameManager.instance.mainCharacterController;
			if (main == null || main.playerController == null)
				return Vector3.zero;
			PlayerController player = main.playerController;
			BallController ball = player.ballController;
			if (allStatus.ToString().StartsWith("Ball") && ball != null)
			{
				// Once kicked, the ball's body (the collider) flies on its own.
				return ball.myCollider != null ? ball.myCollider.transform.position : ball.transform.position;
			}
			return player.transform.position;
		}

		private IEnumerator DestroyLater(GameObject effect)
		{
			yield return new WaitForSeconds(lifeTime);
			if (effect != null)
				Destroy(effect);
		}
	}
}
