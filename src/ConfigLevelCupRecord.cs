/*
 * Tab-delimited FileHelpers record for one cup level, skipping the header and lines starting with
 * //. levelCup is not read from the file; ParseData maps iD 0–4 to it, and other ids leave it at
 * its default.
 */
using UnityEngine;
using RProject;
using FileHelpers;
[DelimitedRecordAttribute("\t")]
[IgnoreFirst(1)]
[IgnoreCommentedLines("//")]
public class ConfigLevelCupRecord
{
	public int iD;
	public int score;
	public string icon;
	[FieldIgnored]
		public LevelCup levelCup;
	
   

	public void ParseData ()
	{
		switch (iD) {
		case 0:
			{
					this.levelCup = LevelCup.FirstStart;
				}
				break;
		case 1:
				{
					this.levelCup = LevelCup.SteelCup;
				}
				break;
		case 2:
				{
					this.levelCup = LevelCup.BronzeCup;
				}
				break;
		case 3:
				{
					this.levelCup = LevelCup.SilverCup;
				}
				break;
		case 4:
				{
					this.levelCup = LevelCup.GoldCup;
				}
				break;
		}
	}
}
