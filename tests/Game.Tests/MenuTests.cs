/*
 * Seeds a saved best of 350 and checks that the menu shows it with the table's cup icon.
 */
using UnityEngine;
using Xunit;

public class MenuTests : GameTest
{
	[Fact]
	public void MenuShowsTheSavedBestScoreAndItsCup()
	{
		PlayerPrefs.SetInt("bestScore", 350);
		StartGame(1);
		Run("frames 5");
		Assert.Equal("350", Label("Menu(Clone)/Best"));
		Assert.Equal(ConfigManager.instance.configLevelCup.GetIconCup(350), Widget<UISprite>("Menu(Clone)/Cup").spriteName);
	}
}
