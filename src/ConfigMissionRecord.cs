/*
 * Reads mission spawn rows from a tab-separated config asset and turns each row's numeric codes
 * into a spawn position, an enemy type and a difficulty. After loading, ConfigMission parses every
 * record and groups the distinct mission numbers by difficulty into pools. GetRandomMission draws
 * from a working copy of a pool without replacement and refills it when it runs out, so every
 * mission of a difficulty comes up once before any repeats.
 */
using GFramework;
using RProject;
using UnityEngine;
using System;
using System.Collections.Generic;
using FileHelpers;

/// <summary>
/// FileHelpers drops the header line, skips lines starting with //, and maps the tab-separated
/// columns to the public fields below in declaration order; FieldIgnored fields are filled by
/// ParseData instead.
/// </summary>
[IgnoreFirst]
[IgnoreCommentedLines("//")]
[DelimitedRecord("\t")]
public class ConfigMissionRecord {
	public int iD;
	public int mission;
	public int mType;
	public int type;
	public int poolIndex;
	public float speed;
	public float pX;
	public float pY;
	public float pZ;
	public float rangeAttack;
	public float rangeSlide;
	public float speedSlide;
	public float alphaZSlide;
	[FieldIgnored]
	public Vector3 PositionSpawn;
	[FieldIgnored]
	public EnemyType enemyType;
	[FieldIgnored]
	public RProject.MissionType missionType;


	/// <summary>
	/// A code outside these cases, such as type 2 or mType 5, leaves the matching field unchanged.
	/// </summary>
	public void ParseData(){
		PositionSpawn = new Vector3(pX, pY, pZ);
		switch (type) {
		case 0:
			enemyType = EnemyType.Enemy;
			break;
		case 1:
			enemyType = EnemyType.Obstruction;
			break;
		}
		switch (mType) {
		case -1:
			missionType = RProject.MissionType.Tutorial;
			break;
		case 0:
			missionType = RProject.MissionType.Easy;
			break;
		case 1:
			missionType = RProject.MissionType.Normal;
			break;
		case 2:
			missionType = RProject.MissionType.Hard;
			break;
		}
	}    
}
public class ConfigMission : GConfigDataTable<ConfigMissionRecord> {
	List<int> missionEasy;
	List<int> tempEasy;
	List<int> missionNormal;
	List<int> tempNormal;
	List<int> missionHard;
	List<int> tempHard;

	public ConfigMission () : base("ConfigMission") {
	}
	protected override void OnDataLoaded() {
		this.RebuildIndexField<int>("iD");
		// ParseData has to run before the grouping, because missionType is only set there;
		// Tutorial rows join no pool.
		foreach (var item in records) {
			item.ParseData();
		}
		missionNormal = new List<int> ();
		missionEasy = new List<int> ();
		missionHard = new List<int> ();
		foreach (var item in records) {
			switch (item.missionType) {
			case MissionType.Easy:
				if (!missionEasy.Contains (item.mission)) {
					missionEasy.Add (item.mission);
				}
				break;
			case MissionType.Normal:
				if (!missionNormal.Contains (item.mission)) {
					missionNormal.Add (item.mission);
				}
				break;
			case MissionType.Hard:
				if (!missionHard.Contains (item.mission)) {
					missionHard.Add (item.mission);
				}
				break;
			}
		}
		// Working copies that GetRandomMission removes from, while the mission lists keep the full
		// pools for refills.
		tempNormal = new List<int> (missionNormal);
		tempEasy = new List<int> (missionEasy);
		tempHard = new List<int> (missionHard);
	}

	public List<ConfigMissionRecord> GetConfigMissionByMission(int mission) {
		List<ConfigMissionRecord> lstResult = new List<ConfigMissionRecord> ();
		foreach (var item in records) {
			if (item.mission == mission) {
				lstResult.Add (item);
			}
		}
		// Returns null rather than an empty list when no row has that mission number.
		if (lstResult.Count == 0) {
			return null;
		}
		return lstResult;
	}
	/// <summary>
	/// Example: with Easy missions 3, 5 and 8, three calls return all three in random order and the
	/// fourth refills the pool. Returns 0 when the pool is empty or the type is Tutorial. The int
	/// overload of Random.Range excludes its upper bound, so the index is always in range.
	/// </summary>
	public int GetRandomMission(RProject.MissionType type) {
		int result = 0;
		switch (type) {
		case RProject.MissionType.Easy:
			if (tempEasy.Count == 0) {
				tempEasy = new List<int> (missionEasy);
			}
			if (tempEasy.Count > 0) {
				int random = UnityEngine.Random.Range (0, tempEasy.Count);
				result = tempEasy [random];
				tempEasy.RemoveAt (random);
			}
			break;
		case RProject.MissionType.Normal:
			if (tempNormal.Count == 0) {
				tempNormal = new List<int> (missionNormal);
			}
			if (tempNormal.Count > 0) {
				int random = UnityEngine.Random.Range (0, tempNormal.Count);
				result = tempNormal [random];
				tempNormal.RemoveAt (random);
			}
			break;
		case RProject.MissionType.Hard:
			if (tempHard.Count == 0) {
				tempHard = new List<int> (missionHard);
			}
			if (tempHard.Count > 0) {
				int random = UnityEngine.Random.Range (0, tempHard.Count);
				result = tempHard [random];
				tempHard.RemoveAt (random);
			}
			break;
		}
		return result;
	}
}
