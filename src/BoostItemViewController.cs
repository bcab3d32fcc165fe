/*
 * Shows one boost in the shop, loading its name, description and icon from the boost config for
 * mytype, and turns its status button into a three-state control. RefreshUI and BtnSttClick read
 * the same two counts from GameManager, the active amount and the inventory amount, and pick the
 * same state. If a boost is active it can be unused; if one is in inventory it can be used; with
 * neither, a purchase is offered. RefreshUI runs at Start and again through OnBoostChange, which
 * BoostViewController wires to the character's boost event.
 */
using UnityEngine;
using RProject;

public class BoostItemViewController : MonoBehaviour
{
	public ItemType mytype;
	public UILabel lbName;
	public UILabel lbAmount;
	public UILabel lbDes;
	public UILabel lbStt;
	public UISprite spIcon;
	public UISprite spStt;
	public UISprite spOver;
	
	private BoostConfig myConfig;
	
	void Start()
	{
		// A config already set is kept. If none is found for (int)mytype, the labels are left as
		// they are and RefreshUI also returns early.
		if (myConfig == null)
		{
			myConfig = Singleton<ConfigManager>.instance.configBoost.GetConfigById((int)mytype);
		}
		if (myConfig == null)
		{
			return;
		}
		this.lbName.text = myConfig.name;
		this.lbDes.text = myConfig.des;
		
		this.spIcon.spriteName = myConfig.icon;
		this.spIcon.MakePixelPerfect();
		
		RefreshUI();
	}
	
	private void RefreshUI()
	{
		if (myConfig == null)
		{
			return;
		}
		int invenBoot = SingletonMono<GameManager>.instance.GetAmountInvenBoot(mytype);
		int boot = SingletonMono<GameManager>.instance.GetAmountActiveBoot(mytype);
		// Active state: the used text, the overlay sprite and the orange button.
		if (boot != 0)
		{
			this.lbStt.text = myConfig.strused;
			spOver.gameObject.transform.localScale = Vector3.one;
			spStt.spriteName = "ButtonOrgrane";
		}
		else
		{
			spOver.gameObject.transform.localScale = Vector3.zero;
			// Inventory with nothing active gives the green use button; no inventory gives the
			// yellow buy button.
			if (boot == 0 && invenBoot != 0)
			{
				this.lbStt.text = myConfig.struse;
				spStt.spriteName = "ButtonGreen";
			}
			else if (boot == 0 && invenBoot == 0)
			{
				this.lbStt.text = myConfig.strbuy;
				spStt.spriteName = "ButtonYellow";
			}
		}
		// The amount shown is always the inventory count, not the active count.
		this.lbAmount.text = " x " + invenBoot.ToString();
	}
	
	public void OnBoostChange()
	{
		RefreshUI();
	}
	
	#region buttonclick
	
	void BtnInfoOpenClick()
	{
		// Open and close play different tween groups, 1 and 2, among this item's child tweens,
		// restarting each from the beginning.
		UITweener[] arrTweener = this.gameObject.transform.GetComponentsInChildren<UITweener>();
		foreach (UITweener tweener in arrTweener)
		{
			if (tweener.tweenGroup == 1)
			{
				tweener.ResetToBeginning();
				tweener.Play(true);
			}
		}
	}
	
	void BtnInfoCloseClick()
	{
		UITweener[] arrTweener = this.gameObject.transform.GetComponentsInChildren<UITweener>();
		foreach (UITweener tweener in arrTweener)
		{
			if (tweener.tweenGroup == 2)
			{
				tweener.ResetToBeginning();
				tweener.Play(true);
			}
		}
	}
	
	void BtnSttClick()
	{
		if (myConfig == null)
		{
			return;
		}
		int invenBoot = SingletonMono<GameManager>.instance.GetAmountInvenBoot(mytype);
		int boot = SingletonMono<GameManager>.instance.GetAmountActiveBoot(mytype);
		if (boot != 0)
		{
			// The action matches the state RefreshUI displays for the same two counts.
			SingletonMono<GameManager>.instance.UnUseBoot(mytype);
		}
		else if (boot == 0 && invenBoot != 0)
		{
			SingletonMono<GameManager>.instance.UseBoot(mytype);
		}
		else if (boot == 0 && invenBoot == 0)
		{
			// Buying goes through a confirmation dialog. Only its accept callback starts the
			// purchase; the cancel callback is null.
			SingletonMono<NoticeViewController>.instance.ShowMe(RMessageType.Question, "Confirm", "Buy " + myConfig.amountsell + " boost " + myConfig.name + " for " + myConfig.price + " $ ?",
				delegate()
				{
					BuyThisItem();
				}, null);
		}
	}
	
	private void BuyThisItem()
	{
		// Only FireBall, ExtraScore and Shield map to a purchase item; any other type makes this
		// method do nothing.
		switch (mytype)
		{
			case ItemType.FireBall:
			{
				SingletonMono<PaymentController>.instance.purchaseItemClick(PurchaseItems.FireBall);
				break;
			}
			case ItemType.ExtraScore:
			{
				SingletonMono<PaymentController>.instance.purchaseItemClick(PurchaseItems.ExtraScore);
				break;
			}
			case ItemType.Shield:
			{
				SingletonMono<PaymentController>.instance.purchaseItemClick(PurchaseItems.Shield);
				break;
			}
		}
	}
	
	#endregion buttonclick
	
}
