/*
 * Holds tab-separated score definitions, skipping the header row. The records are indexed by id
 * once loaded, so scores can be looked up by id.
 */
using System.Collections.Generic;
using GFramework;
using RProject;
using FileHelpers;

[DelimitedRecord("\t")]
[IgnoreFirst(1)]
public class ScoreDefineConfig
{
    public int id;
    public int score;
    public string des;
}

public class ConfigScoreDefine : GConfigDataTable<ScoreDefineConfig>
{
    public ConfigScoreDefine() : base("ConfigScoreDefine")
    {
    }

    protected override void OnDataLoaded()
    {
        this.RebuildIndexField<int>("id");
    }

    public int GetScoreById(int id)
    {
        var t = this.FindRecordByIndex<int>("id", id);
        if (t != null)
        {
            return t.score;
        }
        // An unknown id gives 0.
        return 0;
    }

    public List<ScoreDefineConfig> GetAllConfig()
    {
        // Callers receive the table's own list object.
        return records;
    }
}
