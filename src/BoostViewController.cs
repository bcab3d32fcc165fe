/*
 * Hosts the boost shop screen and relays the character's boost changes to every item view through
 * its own BoostChange event, wired up in Start. It lives only while the game status is BoostShop.
 * On the first status change to anything else it unsubscribes and destroys its own game object.
 */
using UnityEngine;
using RProject;

public class BoostViewController : MonoBehaviour 
{
	public GameObject goShow;
	public BoostItemViewController[] arrItemView;
	
	[HideInInspector]
	public event System.Action BoostChange;
	
	#region instan
	void Start()
	{
		SingletonMono<GameManager>.instance.StatusChange += OnSttGameChange;
		if (SingletonMono<GameManager>.instance.mainCharacterController != null)
		{
			SingletonMono<GameManager>.instance.mainCharacterController.BoostChange += OnBoostChange;
		}
		foreach (BoostItemViewController item in arrItemView)
		{
			BoostChange += item.OnBoostChange;
		}
	}
	
	void OnSttGameChange()
	{
		if (SingletonMono<GameManager>.instance.currentStatus != RProject.GameStatus.BoostShop)
		{
			SingletonMono<GameManager>.instance.StatusChange -= OnSttGameChange;
			if (SingletonMono<GameManager>.instance.mainCharacterController != null)
			{
				SingletonMono<GameManager>.instance.mainCharacterController.BoostChange -= OnBoostChange;
			}
			if (this.gameObject != null)
			{
				// Destroyed at once, so GuiManager's cached reference then compares equal to null
				// and the next ShowBoost loads a fresh copy.
				DestroyImmediate(this.gameObject);
			}
		}
	}
	
	private void OnBoostChange()
	{
		if (BoostChange != null)
		{
			BoostChange();
		}
	}
	
	#endregion instan
	
	#region buttonclick
	
	void BackClick()
	{
		// Leaving BoostShop this way lets OnSttGameChange destroy the screen when StatusChange
		// fires.
		SingletonMono<GameManager>.instance.SetStatus(RProject.GameStatus.Menu);
	}
	
	void PlayClick()
	{
		SingletonMono<GameManager>.instance.PlayerReplay();
		SingletonMono<GameManager>.instance.SetAllStatus(RProject.AllStatus.ButtonPlay);
	}
	
	#endregion button
	
	# region outsite
	
	public void ShowMe(RProject.GameStatus parentStt)
	{
		// parentStt is not used; showing only turns on the ad banner when one is available.
		if (SingletonMono<RSystem>.instance.admobManager.isHasBanner())
		{
			SingletonMono<RSystem>.instance.admobManager.ShowBanner();
		}
	}
	
	# endregion outsite
	
}
