/*
 * Checks road and camera behaviour: how far the title car moves, pooling of road blocks, the
 * limits where leaving the road counts as a crash, and how the game camera follows the car.
 * ActiveRoads returns the z positions of the active BoxColliders in ascending order, so tests
 * compare whole layouts.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class RoadTests : GameTest
{
	[Fact]
	public void TitleCarDrivesOnWithTheCameraAndThreeBlocksRecycled()
	{
		Scenes.Title();
		Scenes.Run(3);
		Vector3 car = GameObject.FindGameObjectWithTag("Player").transform.position;
		// After 3 seconds the title car is at z 60, which is 20 units per second.
		Assert.Equal(60, car.z, 1);
		Assert.Equal(car + new Vector3(0, 3, -8), Camera.main.transform.position);
		// Only three blocks are active, at z 0, 100 and 200.
		Assert.Equal(new float[] { 0, 100, 200 }, ActiveRoads());
	}

	[Fact]
	public void GameRoadPoolsTenBlocksAndKeepsFourInARowAroundTheCar()
	{
		Drive(20);
		// Counting inactive colliders too shows a pool of ten Road_ blocks, while four active ones
		// sit 100 apart around the car.
		Assert.Equal(10, Object.FindObjectsOfType<BoxCollider>(true).Count(road => road.gameObject.name.StartsWith("Road_")));
		Assert.Equal(new float[] { 300, 400, 500, 600 }, ActiveRoads());
		Assert.Equal(GameController.GameState.Playing, GameController.instance.gameState);
	}

	[Fact]
	public void LeavingTheRoadCrashes()
	{
		Drive(5);
		Scenes.Crash();
		Assert.Equal(GameController.GameState.GameOver, GameController.instance.gameState);
		Assert.False(PlayerSoundManager.instance.audioSource.isPlaying);
		Assert.Equal(1, Logged("one-shot crash"));
		Assert.True(UIManager.instance.panelBrokenGlass.activeSelf);
	}

	[Theory]
	[InlineData(-8.1f, 0, true)]
	[InlineData(-7.9f, 0, false)]
	[InlineData(0, -5.1f, true)]
	public void TheRoadEndsBeyondEightAsideAndFiveBelow(float x, float y, bool crashed)
	{
		Drive(1);
		Transform car = CarControl.instance.transform;
		car.position = new Vector3(x, y, car.position.z);
		// A single frame after moving the car is enough to reach GameOver.
		Engine.Frame();
		Assert.Equal(crashed, GameController.instance.gameState == GameController.GameState.GameOver);
	}

	[Fact]
	public void GameCameraFollowsTheCarsZOnlyOrAllAxesAsRagDoll()
	{
		Drive(1);
		FollowTarget follow = Camera.main.GetComponent<FollowTarget>();
		follow.offset = new Vector3(1, 2, -8);
		Input.SetAxis("Horizontal", 0.5f);
		Scenes.Run(1);
		Transform car = CarControl.instance.transform;
		Transform camera = Camera.main.transform;
		// Outside rag doll, the x and y of the offset are ignored even while steering. The camera
		// stays at x 0 and y 3 and follows only z, eight behind the car.
		Assert.Equal(new Vector3(0, 3, car.position.z - 8), camera.position);

		follow.isRagDoll = true;
		Engine.Frame();
		// In rag doll the whole offset is added on every axis within one frame.
		Assert.Equal(car.position + follow.offset, camera.position);
	}
}
