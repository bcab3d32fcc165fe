/*
 * Describes one team per row of a tab-separated file whose first line is skipped.
 */
using RProject;
using FileHelpers;

[DelimitedRecord("\t")]
[IgnoreFirst(1)]
public class TeamConfig
{
    public string name;
    public string shortname;
    public string ctCode;
    public string state;
    public string flagName;
    public int type;
};
