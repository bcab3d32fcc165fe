/*
 * Drives the game with scripted click, frame, key and network steps, then checks UI labels, widget
 * scales and GameManager state for the settings, boost shop, pause, result, leaderboard and quit
 * flows. Each test calls StartGame, feeds steps through Run, and reads labels and widgets by path
 * or reads singleton managers. Some tests first call TutorialDone or write the stored boost
 * string, so that state is in place before the game starts.
 */
using RProject;
using UnityEngine;
using Xunit;

public class ScreenTests : GameTest
{
	/// <summary>
	/// Tests expect this to be null when no notice is showing, as after the signed-in Score click.
	/// </summary>
	static string Caption()
	{
		return Label("Notice/All/Caption");
	}

	[Fact]
	public void SettingsFlipASwitchAndApplyItOnExit()
	{
		StartGame(1);
		Run("frames 5", "click Setting", "frames 2");
		Assert.Equal("ON", Label("Music/On"));
		// Toggling changes only the label: the music flag still reads true until Exit applies it,
		// after which audio has stopped and the game is back at the menu.
		Run("click Music");
		Assert.Equal("OFF", Label("Music/Off"));
		Assert.True(GameManager.instance.isEnableMusic);
		Run("click Exit", "frames 2");
		Assert.False(GameManager.instance.isEnableMusic);
		Assert.False(SoundManager.instance.GetComponent<AudioSource>().isPlaying);
		Assert.Equal(GameStatus.Menu, GameManager.instance.currentStatus);
	}

	[Fact]
	public void TheBoostShopShowsInfoUsesAndRefundsStockAndAsksToBuyWithout()
	{
		TutorialDone();
		// Written before StartGame, so this stored stock is in place when the game starts.
		PlayerPrefs.SetString("dicBoots", "1|2|2|0|3|0|0|0|");
		StartGame(1);
		Run("frames 5", "click Play", "frames 2");
		// The info panel is shown and hidden by scale: zero means hidden and one means open.
		Assert.Equal(Vector3.zero, Widget<UILabel>("ExtraScore/Info").transform.localScale);
		Run("click ExtraScore/InfoOpen", "frames 20");
		Assert.Equal(Vector3.one, Widget<UILabel>("ExtraScore/Info").transform.localScale);
		Run("click ExtraScore/InfoClose", "frames 20", "click ExtraScore/Stt");
		Assert.Equal(Vector3.zero, Widget<UILabel>("ExtraScore/Info").transform.localScale);
		Assert.Equal(" x 1", Label("ExtraScore/Amount"));
		Assert.Equal("Used", Label("ExtraScore/Stt/Label"));
		// Two more clicks on the used boost leave the amount at one, so toggling it off and on
		// neither spends nor loses stock.
		Run("click ExtraScore/Stt", "click ExtraScore/Stt");
		Assert.Equal(" x 1", Label("ExtraScore/Amount"));

		Run("click FireBall/Stt");
		Assert.Equal("Buy 5 boost Fire Ball for 0.99 $ ?", Caption());
		// With no completed store transaction, Apply reports failure and the stock stays at zero;
		// CompletePurchaseForTest then completes it and the count becomes 5.
		Run("click Apply", "frames 1");
		Assert.Equal("Your purchase was failed.", Caption());
		Assert.Equal(" x 0", Label("FireBall/Amount"));

		Unibiller.CompletePurchaseForTest(Unibiller.AllPurchasableItems[(int)PurchaseItems.FireBall]);
		Assert.Equal("Thank you. Your purchase was successful.", Caption());
		Assert.Equal(" x 5", Label("FireBall/Amount"));

		Run("click Ok", "click Play", "frames 2");
		// Only the ExtraScore boost that was switched on appears in the HUD; FireBall is not shown
		// even though it was bought.
		Assert.Equal(Vector3.one, Widget<UISprite>("Boosts/ExtraScore").transform.localScale);
		Assert.Equal(Vector3.zero, Widget<UISprite>("Boosts/FireBall").transform.localScale);
		EffectControlItem effects = Object.FindObjectOfType<EffectControlItem>();
		Run("frames 20");
		Assert.Equal(effects.ScreenPosition.transform.position, effects.S_ExtraScore.transform.position);
	}

	[Fact]
	public void PauseResumesGoesToSettingsAndBackAndExitsToTheMenu()
	{
		TutorialDone();
		PlayerPrefs.SetString("dicBoots", "1|1|2|0|3|0|0|0|");
		StartGame(1);
		Run("frames 5", "click Play", "frames 2", "click ExtraScore/Stt", "click Play", "frames 200", "click Pause", "frames 2");
		Assert.Equal(GameStatus.Pause, GameManager.instance.currentStatus);
		// Leaving settings opened from pause returns to the pause state, not to the menu.
		Run("click Setting", "frames 2", "click Exit", "frames 2");
		Assert.Equal(GameStatus.Pause, GameManager.instance.currentStatus);
		Run("click Resume", "frames 2");
		Assert.Equal(GameStatus.Run, GameManager.instance.currentStatus);
		Run("click Pause", "frames 2", "click Exit", "frames 2");
		Assert.Equal(GameStatus.Menu, GameManager.instance.currentStatus);
		// Exiting from pause also empties the active boost list.
		Assert.Empty(GameManager.instance.GetListActiveBoot());
	}

	[Fact]
	public void TheResultScreenButtonsRateShareAndLeave()
	{
		TutorialDone();
		StartGame(1);
		// With timePlay set to 1 before play, the round reaches the result screen within the 600
		// frames.
		GameManager.instance.timePlay = 1f;
		Run("frames 5", "click Play", "frames 2", "click Play", "frames 600");
		Assert.Equal(GameStatus.Result, GameManager.instance.currentStatus);
		Run("click Rate", "click Apply");
		Assert.Equal("Thank you.", Caption());
		// Facebook actions need the network: offline gives a connect failure, while online the
		// first Face click leads to a login and the next asks to share.
		Run("click Ok", "offline", "click Face");
		Assert.Equal("Failed to connect to Facebook.", Caption());
		Run("click Ok", "online", "click Face", "click Apply");
		Assert.True(FB.IsLoggedIn);
		Run("click Face");
		Assert.Equal("Do you want to share your result on your facebook?", Caption());
		Run("click Apply", "click New", "frames 2");
		Assert.Equal(GameStatus.BoostShop, GameManager.instance.currentStatus);
	}

	[Fact]
	public void ScoreAndAchievementsNeedTheNetworkAndASignIn()
	{
		StartGame(1);
		// Google features behave the same way: offline fails at once, and online an unsigned
		// player is asked to log in first.
		Run("frames 5", "offline", "click Score");
		Assert.Equal("Failed to connect to Google.", Caption());
		Run("click Ok", "online", "click Achi");
		Assert.Equal("You have to login google first. Do you want to login google?", Caption());
		Run("click Apply");
		Assert.True(PlayGameServices.isSignedIn());
		Run("click Score");
		Assert.Null(Caption());
	}

	[Fact]
	public void EscapeAsksToQuitAndTheHudButtonsReplayAndQuit()
	{
		TutorialDone();
		StartGame(1);
		Run("frames 5", "click Play", "frames 2", "click Play", "frames 200", "key Escape", "frames 1");
		Assert.Equal("Do you want to quit game?", Caption());
		Run("click Cancel", "frames 1");
		Assert.Equal(GameStatus.Run, GameManager.instance.currentStatus);
		// Revive sends the game back to Startup without quitting; only the HUD Exit button sets
		// Engine.quit.
		Run("click Revive", "frames 2");
		Assert.Equal(GameStatus.Startup, GameManager.instance.currentStatus);
		Assert.False(Engine.quit);
		Run("click HUD/Exit");
		Assert.True(Engine.quit);
	}
}
