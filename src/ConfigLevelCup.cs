/*
 * Loads the cup table, parses each record, and maps a score to a cup tier. Each lookup scans from
 * the last record down to the first one whose score the given score reaches, so records are
 * expected in ascending score order. Lookups return that tier's value or the next tier's, with a
 * fixed fallback when nothing matches.
 */
using System;
using System.Linq;
using GFramework;
using RProject;

public class ConfigLevelCup : GConfigDataTable<ConfigLevelCupRecord>
{
    public ConfigLevelCup(): base("ConfigLevelCup")
    {

    }

    protected override void OnDataLoaded()
    {
        // The iD index is rebuilt before ParseData runs, once for each record.
        this.RebuildIndexField<int>("iD");

        foreach (var record in records)
        {
            record.ParseData();
        }
    }

    public LevelCup DetectLevelCup(int score)
    {
        // The loop stops at i > 0, so index 0 is never tested, and a score below record 1 yields
        // FirstStart.
        for (int i = records.Count - 1; i > 0; --i)
        {
            if (score >= records[i].score)
            {
                return records[i].levelCup;
            }
        }
        return LevelCup.FirstStart;
    }

    public string GetIconCup(int score)
    {
        for (int i = records.Count - 1; i >= 0; --i)
        {
            if (score >= records[i].score)
            {
                return records[i].icon;
            }
        }
        return string.Empty;
    }

    internal int GetScoreCurCup(int score)
    {
        for (int i = records.Count - 1; i >= 0; --i)
        {
            if (score >= records[i].score)
            {
                return records[i].score;
            }
        }
        // -10 comes back when the score is below every record.
        return -10;
    }

    internal int GetScoreNexCup(int score)
    {
        for (int i = records.Count - 1; i >= 0; --i)
        {
            if (score >= records[i].score)
            {
                // Example: with scores 0, 100, 300 and a score of 150, i stops at 1 and 300 is
                // returned. At the last tier, that tier's own score is returned instead.
                if (i + 1 < records.Count)
                {
                    return records[i+1].score;
                }
                else
                {
                    return records[i].score;
                }
            }
        }
        return 0;
    }

    internal string GetIconNextCup(int score)
    {
        for (int i = records.Count - 1; i >= 0; --i)
        {
            if (score >= records[i].score)
            {
                if (i + 1 < records.Count)
                {
                    return records[i+1].icon;
                }
                else
                {
                    return records[i].icon;
                }
            }
        }
        return "TrophySteel";
    }
}
