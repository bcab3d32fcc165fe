/*
 * Holds one loaded instance of each game config table and loads them from asset paths, in a fixed
 * order, on Init. A table is built only while its field is null, so a second Init leaves loaded
 * tables untouched. Reload therefore clears every field through UnLoad before calling Init. A
 * table that throws while loading is logged and skipped, and the remaining tables still load.
 */
using UnityEngine;
using System;
using System.Xml.Serialization;
using GFramework;
using RProject;

public class ConfigManager : Singleton<ConfigManager>
{	
	#region ======================================== config instance =================================================
	public ConfigMission		configMission;
	public ConfigLevelCup		configLevelCup;
	public ConfigEff			configEff;
	public ConfigScoreDefine	configScoreDefine;
	public ConfigTeam			configTeam;
	public ConfigBoost			configBoost;

	#endregion

	#region ======================================== init =====================================================
	/// <summary>
	/// Creates the table and feeds each path between BeginLoadAppend and EndLoadAppend, so several
	/// assets can append into one table; each call in Init passes a single path.
	/// </summary>
	private void LoadDataConfig<TConfigTable>(ref TConfigTable configTable, params string[] dataPaths) where TConfigTable : IConfigDataTable, new(){
		try {
			if (configTable == null) {
				configTable = new TConfigTable();
				configTable.BeginLoadAppend();
				foreach (string dataPath in dataPaths)
				{
					configTable.LoadFromAssetPath(dataPath);
				}

				configTable.EndLoadAppend();
				Debug.Log (string.Format ("Config [{0}] loaded", configTable.GetName ()));
			}
		} catch(Exception e){
			Debug.LogError(string.Format("Load Config [{0}] Error = {1}", configTable.GetName(), e.ToString()));
		}
	}
	public void Reload() {
		// UnLoad must come first: otherwise Init sees non-null fields and reloads nothing.
		UnLoad ();
		Init ();
	}
	public void Init() {
		LoadDataConfig<ConfigMission>					(ref configMission			, "Config/ConfigMission");
		LoadDataConfig<ConfigLevelCup>					(ref configLevelCup			, "Config/ConfigLevelCup");
		LoadDataConfig<ConfigEff>						(ref configEff				, "Config/ConfigEff");
		LoadDataConfig<ConfigScoreDefine>				(ref configScoreDefine		, "Config/ConfigScoreDefine");
		LoadDataConfig<ConfigTeam>						(ref configTeam				, "Config/ConfigTeam");
		LoadDataConfig<ConfigBoost>						(ref configBoost			, "Config/ConfigBoost");

	}

	public void UnLoad() {
		configMission			= null;
		configLevelCup			= null;
		configEff				= null;
		configScoreDefine		= null;
		configTeam				= null;
		configBoost				= null;
	}

	#endregion
}
