/*
 * LaneList stores lane positions, each wrapped in a Lane by AddLane.
 */
using UnityEngine;
using System.Collections.Generic;

public class Lane {
	public float pos;
}

public class LaneList : List<Lane> {
	public LaneList(){
	}

	public void AddLane(float pos){
		Lane newLane = new Lane();
		newLane.pos = pos;
		base.Add (newLane);
	}
}
