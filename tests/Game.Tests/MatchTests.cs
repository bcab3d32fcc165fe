/*
 * Plays seeded matches through the host's commands and example scripts, then checks the HUD
 * labels, the game status, the mission number and the ball's state.
 */
using RProject;
using UnityEngine;
using Xunit;

public class MatchTests : GameTest
{
	[Fact]
	public void AGoalRaisesTheTeamScoreAndDrawsTheNextMission()
	{
		TutorialDone();
		StartGame(3);
		string[] script = Script("goal");
		// The first six script lines come before the shot, so the mission read here is the one in
		// play before the goal.
		Run(script[0..6]);
		int first = GameManager.instance.mission;
		Run(script[6..]);
		Assert.Equal("1", Label("TeamScore1"));
		Assert.StartsWith("Wonderful +", Label("TypeGoalScore"));
		Assert.Equal(GameStatus.FinishStep, GameManager.instance.currentStatus);
		Assert.NotEqual(first, GameManager.instance.mission);
	}

	[Fact]
	public void ADragBentToOneSideCurvesTheShotOutToThatSide()
	{
		// Each side resets the engine and replays the same opening, so the two ball x values
		// differ only by the drag; both drags share their end points and differ only in the middle
		// x, 128 for side 0 and 288 for side 1.
		float[] widest = new float[2];
		for (int side = 0; side < 2; side++)
		{
			Engine.Reset();
			TutorialDone();
			StartGame(3);
			// The last three script lines are dropped so the bent drag below replaces the script's
			// own shot.
			Run(Script("goal")[0..^3]);
			Run(side == 0 ? "drag 191 261 128 430 225 599" : "drag 191 261 288 430 225 599", "frames 24");
			widest[side] = GameManager.instance.mainCharacterController.playerController.ballController.myCollider.transform.position.x;
		}
		Assert.True(widest[0] < -3.5f, "left bend at " + widest[0]);
		Assert.True(widest[1] > -2f, "right bend at " + widest[1]);
	}

	[Fact]
	public void APauseWhileTheBallFliesUnderPhysicsKeepsItsFlightOnResume()
	{
		TutorialDone();
		StartGame(3);
		// Stopping two lines short and then running 34 frames leaves the ball in flight with
		// physics on, so the pause below happens mid-flight.
		Run(Script("goal")[0..^2]);
		Run("frames 34");
		Assert.False(GameManager.instance.mainCharacterController.playerController.ballController.myCollider.rigidbody.isKinematic);
		Run("click Pause", "frames 10", "click Resume", "frames 60");
		Assert.Equal("1", Label("TeamScore1"));
	}

	[Fact]
	public void RunningIntoADefenderLoadsTheSameMissionAgain()
	{
		TutorialDone();
		StartGame(3);
		// Play is clicked twice and no swipe is made, so the runner keeps going until it meets a
		// defender within the next 299 frames.
		Run("frames 5", "click Play", "frames 2", "click Play", "frames 1");
		int first = GameManager.instance.mission;
		Run("frames 299");
		Assert.Equal(GameStatus.FinishStep, GameManager.instance.currentStatus);
		Assert.Equal("Tap to continue", Label("TapToContinue"));
		Run("tap 320 480", "frames 5");
		Assert.Equal(GameStatus.Startup, GameManager.instance.currentStatus);
		Assert.Equal(first, GameManager.instance.mission);
		Assert.Equal(Vector3.zero, GameManager.instance.mainCharacterController.transform.position);
	}

	[Fact]
	public void TheMatchEndsOnTheResultScreenAndKeepsTheBestScore()
	{
		TutorialDone();
		StartGame(3);
		Run(Script("result"));
		Assert.Equal(GameStatus.Result, GameManager.instance.currentStatus);
		string final = Label("FinalScore");
		Assert.Equal(final, Label("BestScoreNew"));
		Assert.Equal(int.Parse(final), PlayerPrefs.GetInt("bestScore"));
		Assert.True(int.Parse(final) > 50);

		// The constructor does not run again here, so the saved best score has to survive
		// Engine.Reset to appear on the menu.
		Engine.Reset();
		StartGame(4);
		Run("frames 5");
		Assert.Equal(final, Label("Menu(Clone)/Best"));
	}
}
