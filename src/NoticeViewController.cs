/*
 * A single popup that shows one of several layouts, picked by RMessageType, with two titles, a
 * caption and optional yes/no callbacks. ShowMe turns on the whole GUI, switches off every group
 * and then turns on the chosen one. Its callbacks replace those of the previous popup. Click
 * handlers run the matching callback and hide the popup. A status change to Menu also hides it.
 */
using System;
using RProject;

public class NoticeViewController : SingletonMono<NoticeViewController> 
{
	public UILabel 		txtTitle1;
	public UILabel 		txtTitle2;
	public UILabel 		txtCaption;
	
	public UnityEngine.GameObject[]	arrGroup;
	public UnityEngine.GameObject 	guiAll;
	
	#region Delegate
	event Action YesAction;
	
	event Action NoAction;
	#endregion
	
	void Start ()
	{
		GameManager.instance.StatusChange += OnSttGameChange;
	}
	
	void OnSttGameChange ()
	{
		if(GameManager.instance.currentStatus == GameStatus.Menu)
		{
			Hide();
		}
	}
	
	public void ShowMe (RMessageType type, string title1, string caption, Action yesAction, Action noAction)
	{
		// Forwards to the two-title overload with the second title empty.
		ShowMe(type, title1, string.Empty, caption, yesAction, noAction);
	}
	
	public void ShowMe (RMessageType type, string title1, string title2, string caption, Action yesAction, Action noAction)
	{
		guiAll.SetActiveRecursively(true);
		foreach(var item in arrGroup)
		{
			item.SetActiveRecursively(false);
		}
		// The integer value of type must be a valid index into arrGroup.
		arrGroup[(int)type].SetActiveRecursively(true);

		YesAction = yesAction;
		NoAction = noAction;		
		txtTitle1.text = title1;
		txtTitle2.text = title2;
		txtCaption.text = caption;
	}
	
	public void Hide ()
	{
		guiAll.SetActiveRecursively(false);
	}
	
	#region Clicking
	/// <summary>
	/// Back hides the popup without running either callback.
	/// </summary>
	void BackClick ()
	{
		UnityEngine.Debug.Log("BackClick");
		Hide();
	}
	
	void CancelClick ()
	{
		UnityEngine.Debug.Log("CancelClick");
		if(NoAction != null)
		{
			NoAction();
		}
		Hide();
	}
	
	/// <summary>
	/// Hides before the action, so a popup the action opens (such as the thanks after rating) stays.
	/// </summary>
	void ApplyClick ()
	{
		UnityEngine.Debug.Log("ApplyClick");
		Hide();
		if(YesAction != null)
		{
			YesAction();
		}
	}
	
	/// <summary>
	/// Unlike ApplyClick, this runs the action before hiding, so a popup the action opens through
	/// ShowMe is hidden straight away.
	/// </summary>
	void OkClick ()
	{
		UnityEngine.Debug.Log("OkClick");
		if(YesAction != null)
		{
			YesAction();
		}
		Hide();
	}
	#endregion
}
