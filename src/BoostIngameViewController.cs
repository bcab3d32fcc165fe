/*
 * Shows in-game boost icons that drain as boosts are used up, plus a slider for the play time
 * left. Start copies the character's used-boost counts twice: dicTotalBoots keeps the starting
 * amounts and dicLastBoots the last amounts seen. Boost events from the character and time events
 * from the main UI drive OnBoostChange and TimeChange. Start also calls both once, so the view is
 * correct before any event fires. OnDestroy removes both handlers.
 */
using UnityEngine;
using System.Collections.Generic;
using RProject;
using Holoville.HOTween;

public class BoostIngameViewController : MonoBehaviour
{
	/// <summary>
	/// Indexed by (int)ItemType, so elements must follow the enum order.
	/// </summary>
	public UISprite[] arrIcon;
	public UISprite[] arrIconOver;
	public UISlider timeProgress;
	
	private Dictionary<ItemType, int> dicTotalBoots;
	private Dictionary<ItemType, int> dicLastBoots;
	private Tweener progressTween;
	
	void Start()
	{
		foreach (UISprite item in arrIcon)
		{
			item.transform.localScale = Vector3.zero;
		}
		dicTotalBoots = new Dictionary<ItemType, int>(SingletonMono<GameManager>.instance.mainCharacterController.dicUsedBoots);
		dicLastBoots = new Dictionary<ItemType, int>(SingletonMono<GameManager>.instance.mainCharacterController.dicUsedBoots);
		// Only types with a positive starting count get a visible icon; the others stay at scale
		// zero.
		foreach (ItemType item in dicTotalBoots.Keys)
		{
			if (dicTotalBoots[item] <= 0)
			{
				continue;
			}
			arrIcon[(int)item].transform.localScale = Vector3.one;
		}
		if (SingletonMono<GameManager>.instance.mainCharacterController != null)
		{
			SingletonMono<GameManager>.instance.mainCharacterController.BoostChange += OnBoostChange;
		}
		SingletonMono<GuiManager>.instance.mainUIController.TimeChange += TimeChange;
		OnBoostChange();
		TimeChange();
	}
	
	private void OnBoostChange()
	{
		Dictionary<ItemType, int> dic = SingletonMono<GameManager>.instance.mainCharacterController.dicUsedBoots;
		foreach (ItemType item in dic.Keys)
		{
			// An item is updated only if it was present at Start and its count changed. Once its
			// last seen count is zero or below, later changes are ignored.
			if (!dicLastBoots.ContainsKey(item) || dicLastBoots[item] == dic[item])
			{
				continue;
			}
			if (dicLastBoots[item] <= 0)
			{
				continue;
			}
			dicLastBoots[item] = dic[item];
			arrIcon[(int)item].transform.localScale = Vector3.one;
			if (dicTotalBoots.ContainsKey(item))
			{
				// Fill is the share of the starting count still left, e.g. 2 of 3 left gives about
				// 0.67.
				float percentfill = (float)dicLastBoots[item] / dicTotalBoots[item];
				arrIcon[(int)item].fillAmount = percentfill;
			}
			else
			{
				arrIcon[(int)item].fillAmount = 1;
			}
			// Restarts only the child tweens whose tweenGroup equals the item's enum value, so
			// each icon animates on its own.
			UITweener[] arrTweener = gameObject.GetComponentsInChildren<UITweener>();
			foreach (UITweener tweener in arrTweener)
			{
				if (tweener.tweenGroup == (int)item)
				{
					tweener.ResetToBeginning();
					tweener.Play();
				}
			}
		}
	}
	
	private void TimeChange()
	{
		// Fraction of play time left, e.g. timePlay 60 and currentTimePlay 15 give 0.75.
		timeProgress.sliderValue = (SingletonMono<GameManager>.instance.timePlay - SingletonMono<GameManager>.instance.currentTimePlay) / SingletonMono<GameManager>.instance.timePlay;
	}
	
	void OnDestroy()
	{
		// Each unsubscription is guarded by IsInstanceValid, so it is skipped when the singleton
		// is not valid.
		if (SingletonMono<GameManager>.IsInstanceValid() && SingletonMono<GameManager>.instance.mainCharacterController != null)
		{
			SingletonMono<GameManager>.instance.mainCharacterController.BoostChange -= OnBoostChange;
		}
		if (SingletonMono<GuiManager>.IsInstanceValid())
		{
			SingletonMono<GuiManager>.instance.mainUIController.TimeChange -= TimeChange;
		}
	}
}
