/*
 * Decides whether a mission shows one bonus item and which one. Start totals the percents list
 * once, ApplyNewPercents hands those weights to the three item objects, and CreateItem hides every
 * item before maybe showing one. The item lacking in the GameManager gets the first weight. An
 * item is created only on a roll within percent and while fewer than maxItems have appeared since
 * PlayerReplay reset the count. The one shown is then picked by weight.
 */
using UnityEngine;
using System.Collections.Generic;
using RProject;

public class ItemController : MonoBehaviour {

	public List<ItemObjectController> itemObjectController;

	public float percent;

	public List<float> percents;

	public float sumPercent;

	public int maxItems;
	private int currentItems;
	// Use this for initialization
	void Start () {
		sumPercent = 0;
		foreach (float f in percents) {
			sumPercent+=f;
		}
	}

	/// <summary>
	/// Treats items 0, 1 and 2 as ExtraScore, FireBall and Shield: the reported one gets
	/// percents[0], and the other two get percents[1] and percents[2] in random order.
	/// </summary>
	public void ApplyNewPercents(){
		switch (SingletonMono<GameManager>.instance.indexItemNotEnough){
		case IndexItemNotEnough.None:
			break;
		case IndexItemNotEnough.ExtraScore:
			itemObjectController[0].percent = percents[0];

			// Random.Range with ints excludes the max, so select is 1 or 2, and select%2+1 gives
			// the other one: 1 gives 2, 2 gives 1.
			int select = Random.Range(1, 3);
			itemObjectController[1].percent = percents[select];
			itemObjectController[2].percent = percents[select%2+1];
			break;
		case IndexItemNotEnough.FireBall:
			itemObjectController[1].percent = percents[0];
			
			select = Random.Range(1, 3);
			itemObjectController[0].percent = percents[select];
			itemObjectController[2].percent = percents[select%2+1];
			break;
		case IndexItemNotEnough.Shield:
			itemObjectController[2].percent = percents[0];
			
			select = Random.Range(1, 3);
			itemObjectController[0].percent = percents[select];
			itemObjectController[1].percent = percents[select%2+1];
			break;
		default:
			break;
		}
	}

	public void PlayerReplay(){
		currentItems = 0;
	}

	public void LoadMission(){
		CreateItem ();
	}

	public void CreateItem(){
		// Integer roll from 0 to 99; with percent 30, rolls 0 through 30 (31 of 100) can create an
		// item.
		float alpha = Random.Range (0, 100);

		foreach (ItemObjectController item in itemObjectController) {
			// Every item is hidden first, so at most one is visible after each call, and none when
			// no item is created.
			item.gameObject.SetActiveRecursively(false);		
		}

		if (alpha <= percent && currentItems < maxItems) {
			currentItems ++;
			SingletonMono<GameManager>.instance.SetAllStatus(AllStatus.CreateItem);

			int index = 0;
			// Chooses by a running total of the items' own percent, set by ApplyNewPercents;
			// e.g. item percents 50,30,20 and alpha 60 picks the second item.
			alpha = Random.Range(0f,sumPercent);
			float total = 0;
			// If alpha lies above the final total, index stays 0 and the first item is shown.
			for(int i=0; i<itemObjectController.Count; i++){
				total += itemObjectController[i].percent;
				if(alpha <= total){
					index = i;
					break;
				}
			}

			itemObjectController[index].gameObject.SetActiveRecursively(true);
		}
	}
}
