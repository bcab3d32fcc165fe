/*
 * Tab-delimited FileHelpers record for one effect entry, skipping the header line.
 */
using UnityEngine;
using FileHelpers;
using RProject;

[DelimitedRecordAttribute("\t")]
[IgnoreFirst(1)]
public class EffConfig {
    public int id;
    public string type;
    public string path;
    public string des;
    public int num;
}
