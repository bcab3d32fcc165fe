/*
 * Checks single game rules one at a time: saved progress, score values, cup thresholds, mission
 * and item draws, boost charges, the swipe trail, time text, team lookup and achievements.
 */
using System.Collections.Generic;
using RProject;
using UnityEngine;
using Xunit;

public class RuleTests : GameTest
{
	static MainCharacterController Runner()
	{
		return GameManager.instance.mainCharacterController;
	}

	[Fact]
	public void SavedProgressLoadsAndSavesTheBoostString()
	{
		// With this saved string, FireBall reads 5 and ExtraScore reads 0, and SaveGame writes the
		// same string back unchanged.
		PlayerPrefs.SetString("dicBoots", "2|5|3|0|");
		PlayerPrefs.SetInt("bestScore", 120);
		PlayerPrefs.SetInt("isEnableMusic", 0);
		PlayerPrefs.SetInt("indexNotEnough", (int)IndexItemNotEnough.None);
		StartGame(1);
		Run("frames 1");
		Assert.Equal(5, GameManager.instance.GetAmountInvenBoot(ItemType.FireBall));
		Assert.Equal(0, GameManager.instance.GetAmountInvenBoot(ItemType.ExtraScore));
		Assert.Equal(120, GameManager.instance.userData.bestScore);
		Assert.False(GameManager.instance.isEnableMusic);
		// indexNotEnough is saved as None, yet after loading it reads back as a value from 0 to 2,
		// and that value is what gets saved.
		Assert.InRange(GameManager.instance.userData.indexNotEnough, 0, 2);
		GameManager.instance.SaveGame();
		Assert.Equal("2|5|3|0|", PlayerPrefs.GetString("dicBoots"));
		Assert.Equal(GameManager.instance.userData.indexNotEnough, PlayerPrefs.GetInt("indexNotEnough"));

		Engine.Reset();
		// With all prefs deleted, the defaults are saved as the longer string "1|0|2|0|0|0|3|0|".
		PlayerPrefs.DeleteAll();
		StartGame(1);
		Run("frames 1");
		GameManager.instance.SaveGame();
		Assert.Equal("1|0|2|0|0|0|3|0|", PlayerPrefs.GetString("dicBoots"));
	}

	[Fact]
	public void ScoresDoubleForTheirBoostAndStatusAndUnknownIdsCountOne()
	{
		StartGame(1);
		Run("frames 1");
		MainUIController hud = GuiManager.instance.mainUIController;
		// Each call sets a label and adds to the player score; the expected total below counts the
		// doubled goal as 200 even though its label reads +100.
		hud.PlayerPlusScore(EnemyDetectScore.Good, GameScoreStatus.Normal, ItemType.ExtraScore);
		Assert.Equal("Pass +10", hud.lblTypeScore.text);
		hud.PlayerPlusScore(EnemyDetectScore.Perfect, GameScoreStatus.Normal, ItemType.FireBall);
		Assert.Equal("Near Miss +10", hud.lblTypeScore.text);
		hud.PlayerPlusScore(EnemyDetectScore.GoalGood, GameScoreStatus.Double, ItemType.FireBall);
		Assert.Equal("Wonderful +100", hud.lblTypeGoalScore.text);
		// With its entry removed from dicScoreDefine, GoalPerfect counts 1 point, and the config
		// gives 0 for the unknown id 9.
		GameManager.instance.dicScoreDefine.Remove(EnemyDetectScore.GoalPerfect);
		hud.PlayerPlusScore(EnemyDetectScore.GoalPerfect, GameScoreStatus.Normal, ItemType.HardMode);
		Assert.Equal("Perfect +1", hud.lblTypeGoalScore.text);
		Assert.Equal(10 + 10 + 200 + 1, hud.GetPlayerScore());
		Assert.Equal(0, ConfigManager.instance.configScoreDefine.GetScoreById(9));

		// A double-score window of 1 second is opened with key D, and the 30 frames that follow
		// must outlast it so the status falls back to Normal.
		GameManager.instance.timeDoubleScore = 1f;
		Run("key D", "frames 1");
		Assert.Equal(GameScoreStatus.Double, GameManager.instance.scoreStatus);
		Run("frames 30");
		Assert.Equal(GameScoreStatus.Normal, GameManager.instance.scoreStatus);
	}

	[Fact]
	public void CupsAreLookedUpAtAndBetweenThresholds()
	{
		ConfigManager.instance.Init();
		ConfigLevelCup cups = ConfigManager.instance.configLevelCup;
		// Worked lookups: 99 gives FirstStart, 100 gives SteelCup and 5000 gives GoldCup; a
		// negative score gives an empty icon, a current-cup score of −10 and the Steel icon as the
		// next cup; 150 gives 300 as the next threshold and 1200 gives 1000.
		Assert.Equal(LevelCup.FirstStart, cups.DetectLevelCup(99));
		Assert.Equal(LevelCup.SteelCup, cups.DetectLevelCup(100));
		Assert.Equal(LevelCup.GoldCup, cups.DetectLevelCup(5000));
		Assert.Equal("TrophyBronze", cups.GetIconCup(599));
		Assert.Equal(string.Empty, cups.GetIconCup(-1));
		Assert.Equal(-10, cups.GetScoreCurCup(-1));
		Assert.Equal(300, cups.GetScoreNexCup(150));
		Assert.Equal(1000, cups.GetScoreNexCup(1200));
		Assert.Equal("TrophySteel", cups.GetIconNextCup(-5));
	}

	[Fact]
	public void MissionsAreDrawnWithoutRepeatsUntilThePoolEmpties()
	{
		ConfigManager.instance.Init();
		ConfigMission missions = ConfigManager.instance.configMission;
		HashSet<int> drawn = new HashSet<int>();
		// Three normal draws give exactly 4, 5 and 6 with no repeat; the fourth draw comes after
		// the pool is empty and still returns one of them.
		for (int i = 0; i < 3; i++)
		{
			drawn.Add(missions.GetRandomMission(MissionType.Normal));
		}
		Assert.Equal(new HashSet<int> { 4, 5, 6 }, drawn);
		Assert.Contains(missions.GetRandomMission(MissionType.Normal), drawn);
		// Tutorial draws give 0, and an unknown mission 99 gives null rather than an empty list.
		Assert.Equal(0, missions.GetRandomMission(MissionType.Tutorial));
		Assert.Null(missions.GetConfigMissionByMission(99));
	}

	[Fact]
	public void ItemsAreDrawnByTheirOwnPercentsAndTheShortBoostDropsMostOften()
	{
		// Over 600 rounds the item controller is reset with PlayerReplay and then asked to create
		// an item, and the active item objects in each of the three slots are counted; every slot
		// must drop at least once, and slot 2 must drop more often than slot 0 or slot 1.
		PlayerPrefs.SetInt("indexNotEnough", (int)IndexItemNotEnough.Shield);
		StartGame(4);
		Run("frames 1");
		ItemController items = GameManager.instance.itemController;
		int[] drops = new int[3];
		for (int n = 0; n < 600; n++)
		{
			items.PlayerReplay();
			items.CreateItem();
			for (int i = 0; i < 3; i++)
			{
				drops[i] += items.itemObjectController[i].gameObject.activeSelf ? 1 : 0;
			}
		}
		Assert.All(drops, count => Assert.True(count > 0));
		Assert.True(drops[2] > drops[0] && drops[2] > drops[1]);
	}

	[Fact]
	public void BoostsAreUsedUnusedAndSpentByCharges()
	{
		StartGame(1);
		Run("frames 1");
		// With no Shield in the inventory, use has no effect and leaves 0 active charges.
		GameManager.instance.UseBoot(ItemType.Shield);
		Assert.Equal(0, GameManager.instance.GetAmountActiveBoot(ItemType.Shield));
		GameManager.instance.AddBoot(ItemType.Shield, 2);
		GameManager.instance.UseBoot(ItemType.Shield);
		GameManager.instance.UseBoot(ItemType.Shield);
		Assert.Equal(1, GameManager.instance.GetAmountInvenBoot(ItemType.Shield));
		// After two uses, one Shield is left in the inventory and three charges are active; each
		// ActiveBoot call spends one charge, the fourth call fails, and the active list is then
		// empty.
		Assert.Equal(3, GameManager.instance.GetAmountActiveBoot(ItemType.Shield));
		Assert.True(Runner().ActiveBoot(ItemType.Shield));
		Assert.True(Runner().ActiveBoot(ItemType.Shield));
		Assert.True(Runner().ActiveBoot(ItemType.Shield));
		Assert.False(Runner().ActiveBoot(ItemType.Shield));
		Assert.Empty(GameManager.instance.GetListActiveBoot());
		GameManager.instance.UseBoot(ItemType.Shield);
		Assert.Equal(0, GameManager.instance.GetAmountInvenBoot(ItemType.Shield));
		// UnUseBoot after a spent charge returns the Shield to the inventory and clears its active
		// count.
		Runner().ActiveBoot(ItemType.Shield);
		GameManager.instance.UnUseBoot(ItemType.Shield);
		Assert.Equal(1, GameManager.instance.GetAmountInvenBoot(ItemType.Shield));
		Assert.Equal(0, GameManager.instance.GetAmountActiveBoot(ItemType.Shield));
	}

	[Fact]
	public void TheTrailHeightIsNegativeForALeftBendAndPositiveForARightOne()
	{
		StartGame(1);
		Run("frames 1");
		MainUIController hud = GuiManager.instance.mainUIController;
		// Five trail points 100 px apart in y bulge to the left by up to 80 px; the first height
		// entry has x equal to 1/3, and the heights are negative and grow deeper, while the
		// mirrored trail below gives a positive height.
		float[] bend = { 0, -60, -80, -60, 0 };
		for (int i = 0; i < bend.Length; i++)
		{
			hud.SetTrailPosition(new Vector2(320 + bend[i], 100 + 100 * i));
		}
		List<Vector2> left = hud.GetHeightOfTrail();
		Assert.Equal(1f / 3, left[0].x, 3);
		Assert.True(left[0].y < 0 && left[1].y < left[0].y);
		hud.CleanPosList();
		for (int i = 0; i < bend.Length; i++)
		{
			hud.SetTrailPosition(new Vector2(320 - bend[i], 100 + 100 * i));
		}
		Assert.True(hud.GetHeightOfTrail()[1].y > 0);
	}

	[Fact]
	public void TimeToStringDropsZeroHours()
	{
		string h, m, s;
		// For example, 3725 s is 1 h 2 min 5 s, giving "01:02:05"; 125 s has no hours, so the hour
		// part is empty and left out of the text.
		Assert.Equal("01:02:05", TimePlayController.TimeToString(3725, out h, out m, out s));
		Assert.Equal("01", h);
		Assert.Equal("02:05", TimePlayController.TimeToString(125, out h, out m, out s));
		Assert.Equal(string.Empty, h);
	}

	[Fact]
	public void TeamsAreFoundByStateForGBAndTheGuestIsNeverHome()
	{
		ConfigManager.instance.Init();
		ConfigTeam teams = ConfigManager.instance.configTeam;
		// For GB the region picks the team: SCT gives SCO and WLS gives none. For AR the region is
		// ignored, and an unknown country gives null.
		Assert.Equal("SCO", teams.GetConfigByCountryCode("GB", "SCT").shortname);
		Assert.Null(teams.GetConfigByCountryCode("GB", "WLS"));
		Assert.Equal("ARG", teams.GetConfigByCountryCode("AR", "anything").shortname);
		Assert.Null(teams.GetConfigByCountryCode("XX", string.Empty));
		TeamConfig home = teams.GetConfigDefault();
		Assert.Equal("BR", home.ctCode);
		// Fifty random guests are drawn, and none may share the default home's BR code or be of
		// type 2.
		for (int i = 0; i < 50; i++)
		{
			TeamConfig guest = teams.GetConfigRandomBut(home);
			Assert.NotEqual("BR", guest.ctCode);
			Assert.NotEqual(2, guest.type);
		}
	}

	[Fact]
	public void ANewBestUnlocksTheCupsBelowItOnlineAndOff()
	{
		// Signed in, three goal scores reach a best of 650, which is the silver cup, unlock the
		// first three achievements and show the notice.
		PlayGameServices.authenticate();
		StartGame(1);
		Run("frames 1");
		MainUIController hud = GuiManager.instance.mainUIController;
		hud.PlayerPlusScore(EnemyDetectScore.GoalPerfect, GameScoreStatus.Double, ItemType.FireBall);
		hud.PlayerPlusScore(EnemyDetectScore.GoalPerfect, GameScoreStatus.Normal, ItemType.FireBall);
		hud.PlayerPlusScore(EnemyDetectScore.GoalGood, GameScoreStatus.Normal, ItemType.HardMode);
		GameManager.instance.PlayerResult();
		Assert.Equal(650, GameManager.instance.userData.bestScore);
		Assert.Equal(LevelCup.SilverCup, GameManager.instance.bestLevelCup);
		Assert.Equal(new int[] { 1, 1, 1, 0, 0 }, GameManager.instance.userData.achievementData.Values);
		Assert.Equal("Achievement unlocked !", Label("Notice/All/Caption"));

		Engine.Reset();
		StartGame(1);
		// Offline, a single doubled GoalPerfect reaches only the bronze cup and unlocks two
		// achievements, and no notice caption appears.
		Run("offline", "frames 1");
		GuiManager.instance.mainUIController.PlayerPlusScore(EnemyDetectScore.GoalPerfect, GameScoreStatus.Double, ItemType.FireBall);
		GameManager.instance.PlayerResult();
		Assert.Equal(LevelCup.BronzeCup, GameManager.instance.bestLevelCup);
		Assert.Equal(new int[] { 1, 1, 0, 0, 0 }, GameManager.instance.userData.achievementData.Values);
		Assert.Null(Label("Notice/All/Caption"));
	}
}
