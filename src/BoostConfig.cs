/*
 * Tab-delimited FileHelpers record describing one boost item; the file's first line is skipped as
 * a header.
 */
using UnityEngine;
using RProject;
using FileHelpers;

[DelimitedRecordAttribute("\t")]
[IgnoreFirst(1)]
public class BoostConfig
{
    public int idtype;
    public string name;
    public string des;
    public string icon;
    public string struse;
    public string strused;
    public string strbuy;
    public float price;
    public int amountsell;
}
