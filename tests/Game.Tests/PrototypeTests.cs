/*
 * Drives the lane-runner prototype with arrow-key commands and checks the runner's lane index and
 * x position, which stay within three lanes at about ±3.59, while six enemies move along z.
 */
using UnityEngine;
using Xunit;

public class PrototypeTests : GameTest
{
	[Fact]
	public void TheRunnerMovesOneLaneAKeyWithinTheThreeLanesAsEnemiesStreamPast()
	{
		UnityEngine.Random.InitState(2);
		Start.PrototypeStart.Load();
		Run("frames 5");
		PlayerMain runner = Object.FindObjectOfType<PlayerMain>();
		EnemyBasic[] enemies = Object.FindObjectsOfType<EnemyBasic>();
		Assert.Equal(6, enemies.Length);
		// Enemies start only in the middle lane (x 0) or the left lane (x −3.592294).
		Assert.All(enemies, enemy => Assert.True(Mathf.Abs(enemy.transform.position.x) < 0.01f || Mathf.Abs(enemy.transform.position.x + 3.592294f) < 0.01f));
		float z = enemies[0].transform.position.z;

		Run("key LeftArrow", "frames 20", "key LeftArrow", "frames 20");
		Assert.Equal(0, runner.currentLane);
		Assert.Equal(-3.592294f, runner.transform.position.x, 3);
		Assert.Equal(PlayerBase.PlayerStatus.Running, runner.currentStatus);
		// Three right presses starting from lane 0 would overshoot, so this shows the lane is held
		// at 2.
		Run("key RightArrow", "frames 20", "key RightArrow", "frames 20", "key RightArrow", "frames 20");
		Assert.Equal(2, runner.currentLane);
		Assert.Equal(3.592294f, runner.transform.position.x, 3);
		Assert.NotEqual(z, enemies[0].transform.position.z);
		Assert.All(enemies, enemy => Assert.InRange(enemy.transform.position.z, -20f, 100f));
	}

	[Fact]
	public void ASecondKeyWhileMovingIsBoundedByTheLaneTheRunnerIsHeadingTo()
	{
		Start.PrototypeStart.Load();
		// The second press comes two frames after the first, while the runner is still moving; it
		// still ends in lane 0, and a third press leaves it there.
		Run("frames 3", "key LeftArrow", "frames 2", "key LeftArrow", "frames 20");
		PlayerMain runner = Object.FindObjectOfType<PlayerMain>();
		Assert.Equal(0, runner.currentLane);
		Assert.Equal(-3.592294f, runner.transform.position.x, 3);
		Run("key LeftArrow", "frames 20");
		Assert.Equal(0, runner.currentLane);
		Assert.Equal(-3.592294f, runner.transform.position.x, 3);
	}
}
