/*
 * Drives a built run scene frame by frame and checks the balloon game's rules. The score tracks
 * depth and the camera follows below the balloon. The balloon is recentred at the screen edges,
 * and touching an obstacle ends the run unless god mode is set. Level-end markers each spawn one
 * obstacle section further down, and a wall removes obstacles that leave it. The tests also check
 * how the obstacle swings and how the bird moves.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class RunTests : SceneTest
{
	readonly Balloon balloon;

	public RunTests() => balloon = GameScene.BuildRun();

	/// <summary>
	/// Looks up a scene object by name and returns its 2D collider, which the tests pass as the
	/// other collider of trigger messages.
	/// </summary>
	Collider2D Marker(string name)
	{
		return GameObject.Find(name).GetComponent<Collider2D>();
	}

	[Fact]
	public void ScoreIsTheDepthAndTheCameraStaysBelow()
	{
		Engine.Frame();
		Assert.Equal("0", GameObject.Find("Score").GetComponent<Text>().text);
		balloon.transform.position = new Vector3(0, -7.3f, 0);
		Engine.Frame();
		// A depth of 7.3 below the start shows as "8".
		Assert.Equal("8", GameObject.Find("Score").GetComponent<Text>().text);
		// The camera sits 3 units below the balloon (-7.3 - 3 = -10.3) at z -10.
		Assert.Equal(new Vector3(0, -10.3f, -10), Camera.main.transform.position);
	}

	[Fact]
	public void BalloonAtEitherScreenEdgeGoesBackToTheMiddle()
	{
		Engine.Frame();
		// Both 2.8125 and -3 count as beyond the screen edge, while 2.8 stays where it is.
		foreach (float x in new[] { 2.8125f, -3f })
		{
			balloon.transform.position = new Vector3(x, 1, 0);
			Engine.Frame();
			Assert.Equal(new Vector3(0, 1, 0), balloon.transform.position);
		}
		balloon.transform.position = new Vector3(2.8f, 1, 0);
		Engine.Frame();
		Assert.Equal(2.8f, balloon.transform.position.x);
	}

	[Fact]
	public void ObstacleEndsTheRunUnlessTheBalloonIsGod()
	{
		Collider2D obstacle = GameScene.Add("Rock", null, "Obstacle").AddComponent<BoxCollider2D>();
		Rigidbody2D body = balloon.GetComponent<Rigidbody2D>();
		Engine.Frame();
		// Sets the balloon's IsGod member directly rather than through gameplay.
		GameScene.Set(balloon, "IsGod", true);
		balloon.gameObject.SendMessage("OnTriggerEnter2D", obstacle);
		Assert.Equal(RigidbodyConstraints2D.None, body.constraints);
		Assert.DoesNotContain("GAME OVER!", log.ToString());

		GameScene.Set(balloon, "IsGod", false);
		balloon.gameObject.SendMessage("OnTriggerEnter2D", obstacle);
		// A normal hit freezes the body, tints the balloon and prints the game-over line.
		Assert.Equal(RigidbodyConstraints2D.FreezeAll, body.constraints);
		Assert.Equal(new Color(0xFD / 255f, 0x8D / 255f, 0x8D / 255f, 1), balloon.GetComponent<Renderer>().material.color);
		Assert.Contains("GAME OVER!", log.ToString());
	}

	[Fact]
	public void EachLevelEndSpawnsOneSectionBelowTheLast()
	{
		Engine.Frame();
		Collider2D initial = Marker("InitialLevelEnd");
		balloon.gameObject.SendMessage("OnTriggerEnter2D", initial);
		Assert.Equal("Untagged", initial.tag);
		Assert.Equal(0.4f, balloon.GetComponent<Rigidbody2D>().drag);
		// The first marker spawns exactly one obstacle at y -14 and is untagged so it cannot fire
		// again.
		Assert.Equal(-14, Assert.Single(Object.FindObjectsOfType<BackAndForth>()).transform.position.y);

		Collider2D levelEnd = Marker("LevelEnd");
		balloon.gameObject.SendMessage("OnTriggerEnter2D", levelEnd);
		// The repeated trigger spawns nothing, since the marker was untagged by the first one.
		balloon.gameObject.SendMessage("OnTriggerEnter2D", levelEnd);
		Assert.Equal("Untagged", levelEnd.tag);
		BackAndForth[] obstacles = Object.FindObjectsOfType<BackAndForth>();
		Assert.Equal(2, obstacles.Length);
		// The second section lies 10 units below the first (-14 - 10 = -24); this assumes the
		// newer obstacle is returned second.
		Assert.Equal(-24, obstacles[1].transform.position.y);
	}

	[Fact]
	public void WallsArePlacedFromTheCameraEdges()
	{
		Engine.Frame();
		BoxCollider2D wall1 = GameObject.Find("Wall1").GetComponent<BoxCollider2D>();
		BoxCollider2D wall2 = GameObject.Find("Wall2").GetComponent<BoxCollider2D>();
		BoxCollider2D wall3 = GameObject.Find("Wall3").GetComponent<BoxCollider2D>();
		// The side walls sit at the half screen width 2.8125 plus half their 1-unit thickness,
		// 0.5, giving 3.3125.
		Assert.Equal(new Vector2(3.3125f, 5), wall1.offset);
		Assert.Equal(new Vector2(1, 20), wall1.size);
		Assert.Equal(new Vector2(0, 15), wall2.offset);
		// The top wall spans both side walls: 2 × 3.3125 + 1 = 7.625.
		Assert.Equal(new Vector2(7.625f, 1), wall2.size);
		Assert.Equal(new Vector2(-3.3125f, 5), wall3.offset);
		Assert.Equal(new Vector2(1, 20), wall3.size);
	}

	[Fact]
	public void WallDestroysOnlyObstaclesThatLeaveIt()
	{
		Engine.Frame();
		balloon.gameObject.SendMessage("OnTriggerEnter2D", Marker("InitialLevelEnd"));
		GameObject wall = GameObject.Find("Wall2");
		// Only the obstacle's exit should destroy; the level-end marker must survive.
		wall.SendMessage("OnTriggerExit2D", Marker("LevelEnd"));
		wall.SendMessage("OnTriggerExit2D", Marker("Obstacle"));
		Assert.NotNull(GameObject.Find("Obstacle"));
		Engine.Frame();
		// The removal becomes visible only after the next frame.
		Assert.Null(GameObject.Find("Obstacle"));
		Assert.NotNull(GameObject.Find("LevelEnd"));
	}

	[Fact]
	public void ObstacleSwingsAroundItsStart()
	{
		Engine.Frame();
		balloon.gameObject.SendMessage("OnTriggerEnter2D", Marker("InitialLevelEnd"));
		Transform obstacle = GameObject.Find("Obstacle").transform;
		for (int i = 0; i < 50; i++) Engine.Frame();
		// The x position follows 1 + 1.5·sin(0.5·t), checked to five decimals.
		Assert.Equal(1 + 1.5f * Mathf.Sin(Time.time * 0.5f), obstacle.position.x, 5);
		Assert.Equal(-14, obstacle.position.y);
	}

	[Fact]
	public void BirdFliesToTheTopLeftCornerAndStops()
	{
		Transform bird = GameObject.Find("Bird").transform;
		Engine.Frame();
		// After one frame the bird has moved 0.04 from the origin.
		Assert.Equal(0.04f, (float)System.Math.Sqrt(bird.position.x * bird.position.x + bird.position.y * bird.position.y), 5);
		for (int i = 0; i < 200; i++) Engine.Frame();
		// After 200 frames the bird has reached the corner (-2.8125, 5) and stopped there.
		Assert.Equal(new Vector3(-2.8125f, 5, 0), bird.position);
	}
}
