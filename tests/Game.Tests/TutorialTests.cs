/*
 * Plays the tutorial script in slices on a first run and checks each prompt, the lane move and the
 * saved done flag between slices. It then resets the engine and starts again to check that the
 * tutorial is skipped.
 */
using RProject;
using UnityEngine;
using Xunit;

public class TutorialTests : GameTest
{
	[Fact]
	public void TheFirstRunPlaysTheTutorialAndTheSecondDoesNot()
	{
		StartGame(5);
		string[] script = Script("tutorial");
		Run(script[0..6]);
		Assert.Equal(0, GameManager.instance.mission);
		Assert.Equal("Swipe left", Label("Tutorial/Tutorial0"));
		// While a prompt is showing, the character stays paused until the matching input is given.
		Assert.Equal(MainCharacterStatus.Pause, GameManager.instance.mainCharacterController.currentStatus);
		Run(script[6..8]);
		Assert.Equal(RDefine.MIN_LANE, GameManager.instance.mainCharacterController.playerController.currentLane);
		Assert.Equal("Swipe right", Label("Tutorial/Tutorial1"));
		Run(script[8..10]);
		Assert.Equal("Draw from the ball to the goal", Label("Tutorial/Tutorial2"));
		Assert.False(GameManager.instance.userData.isTutorialDone);
		Run(script[10..12]);
		Assert.True(GameManager.instance.userData.isTutorialDone);
		Assert.Null(Label("Tutorial/Tutorial2"));
		Assert.NotEqual(0, GameManager.instance.mission);
		Run(script[12..]);
		Assert.Equal(GameStatus.Result, GameManager.instance.currentStatus);

		// The second run never calls TutorialDone, so skipping the tutorial depends on the flag
		// saved by the first run.
		Engine.Reset();
		StartGame(6);
		Run("frames 5", "click Play", "frames 2", "click Play", "frames 240");
		Assert.NotEqual(0, GameManager.instance.mission);
		Assert.Null(Label("Tutorial/Tutorial0"));
		Assert.Equal(MainCharacterStatus.Alive, GameManager.instance.mainCharacterController.currentStatus);
	}
}
