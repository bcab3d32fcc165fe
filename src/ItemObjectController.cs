/*
 * Moves a bonus item back and forth along its local x axis and applies its effect when something
 * touches it. Start picks a random first direction. Update then moves at speed per second until
 * localPosition.x passes -localAlphaX or localAlphaX, and then reverses. On trigger, the
 * ExtraScore, FireBall and Shield types report to the GameManager and add number of that boot, and
 * the object hides itself.
 */
using UnityEngine;
using RProject;

public class ItemObjectController : MonoBehaviour {

	public ItemType itemType;

	public float percent;

	public int number;
	
	public float speed;
	public float localAlphaX;

	private ItemStatus currentStatus;
	void Start () {
		if (Random.Range (0, 2) == 0) {
			SetStatus(ItemStatus.MoveLeft);
		}
		else {
			SetStatus(ItemStatus.MoveRight);	
		}
	}
	void Update () {
		switch (currentStatus) {
		case ItemStatus.None:
			break;
		case ItemStatus.MoveLeft:
			// Movement continues until the bound is passed and only the next frame flips the
			// status, so the item can overshoot by up to one step of speed * deltaTime.
			if (transform.localPosition.x > -localAlphaX) {
				transform.Translate(new Vector3(-speed * Time.deltaTime, 0, 0));
			}
			else {
				SetStatus(ItemStatus.MoveRight);				
			}
			break;
		case ItemStatus.MoveRight:
			if (transform.localPosition.x < localAlphaX) {
				transform.Translate(new Vector3(speed * Time.deltaTime, 0, 0));
			}
			else {
				SetStatus(ItemStatus.MoveLeft);				
			}
			break;
		default:
			break;
		}
	}

	public void SetStatus(ItemStatus status){
		this.currentStatus = status;
	}

	void OnTriggerEnter(Collider orther){
		switch (itemType) {
		case ItemType.HardMode:
			break;
		case ItemType.ExtraScore:
			SingletonMono<GameManager>.instance.SetAllStatus(AllStatus.BallBumpItemExtraScore);
			SingletonMono<GameManager>.instance.AddBoot(itemType, number);
			break;
		case ItemType.FireBall:
			SingletonMono<GameManager>.instance.SetAllStatus(AllStatus.BallBumpItemFireBall);
			SingletonMono<GameManager>.instance.AddBoot(itemType, number);
			break;
		case ItemType.Shield:
			SingletonMono<GameManager>.instance.SetAllStatus(AllStatus.BallBumpItemShield);
			SingletonMono<GameManager>.instance.AddBoot(itemType, number);
			break;
		default:
			break;
		}
		// Runs for every type, HardMode included, so any touch removes the item.
		gameObject.SetActiveRecursively (false);
	}
}
