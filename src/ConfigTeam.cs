/*
 * Looks up team rows by country code and picks random opponents; the lookups rely on the ctCode
 * index built in OnDataLoaded.
 */
using UnityEngine;
using System.Collections.Generic;
using GFramework;
using FileHelpers;
using System;
using System.Linq;
public class ConfigTeam : GConfigDataTable<TeamConfig>
{
	private List<TeamConfig> listButHome;
	public ConfigTeam () : base("ConfigTeam"){
	}

	protected override void OnDataLoaded() {
		this.RebuildIndexField<string>("ctCode");
	}

	public TeamConfig GetConfigByCountryCode(string code, string state) {
		// GB has several rows told apart by state: the matching row is returned, or null if none
		// matches. Other codes ignore state and return the single indexed row.
		if (code == "GB") {
			List<TeamConfig> listTemp = FindRecordsByIndex<string>("ctCode",code);
			foreach (var item in listTemp) {
				if (item.state == state) {
					return item;
				}
			}
			return null;
		} else {
			return FindRecordByIndex<string>("ctCode",code);
		}
	}

	public TeamConfig GetConfigDefault() {
		return GetConfigByCountryCode("BR",string.Empty);
	}

	public TeamConfig GetConfigRandomBut(TeamConfig teamHome) {
		// Built and cached on the first call only, leaving out the home team's code and type 2
		// rows; a teamHome passed on a later call does not change it.
		if (listButHome == null) {
			listButHome = new List<TeamConfig>();
			foreach (TeamConfig teamConfig in records) {
				if (teamHome == null || teamConfig.ctCode != teamHome.ctCode) {
					if (teamConfig.type == 2) {
						continue;
					}
					listButHome.Add(teamConfig);
				}
			}
		}
		if (listButHome != null && listButHome.Count > 0) {
			return listButHome[UnityEngine.Random.Range(0,listButHome.Count)];
		}
		return null;
	}
}
