/*
 * Checks that ConfigManager.Init reads the table files shipped beside the tests: a score of 350
 * falls in the bronze cup, and an easy mission draw resolves to records that are all of easy type.
 */
using System.Collections.Generic;
using RProject;
using Xunit;

public class ConfigTests : GameTest
{
	[Fact]
	public void TablesLoadFromTheShippedFiles()
	{
		ConfigManager.instance.Init();
		Assert.Equal(LevelCup.BronzeCup, ConfigManager.instance.configLevelCup.DetectLevelCup(350));
		// The mission id drawn at random is fed back into the lookup, so this passes only if the
		// draw returns an id that has records.
		List<ConfigMissionRecord> records = ConfigManager.instance.configMission.GetConfigMissionByMission(ConfigManager.instance.configMission.GetRandomMission(MissionType.Easy));
		Assert.NotEmpty(records);
		Assert.All(records, record => Assert.Equal(MissionType.Easy, record.missionType));
	}
}
