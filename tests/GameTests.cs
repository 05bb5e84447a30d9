/*
 * Drives the levels through the stub engine and checks the results. It reads the scene, the GUI
 * text in Engine.shown, gameManager's static fields and the "sound:" lines captured from the
 * console. Each test begins with StartGame or LoadLevel, and loading a level empties the scene at
 * the end of a frame. Tests then place copies of the level's templates and run frames. The
 * constructor resets the static game values and the level table, but Time and the engine's other
 * static state carry over from test to test.
 */
using System;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;
using Object = UnityEngine.Object;

// The engine's state is static: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>One test a job of the game, through the levels as Main loads them.</summary>
public class GameTests
{
	readonly StringWriter output = new StringWriter();

	public GameTests()
	{
		// Captures console output so Heard can find the "sound: name" lines the AudioSource stub
		// writes.
		Console.SetOut(output);
		// What the restart button resets.
		gameManager.gameOver = false;
		gameManager.health = 100;
		gameManager.shield = 100;
		gameManager.lives = 3;
		gameManager.score = 0;
		Engine.levels = new Action[] { Levels.Title, Levels.Game };
	}

	static void StartGame()
	{
		Application.LoadLevel(1);
		// The level is built at the end of the first frame; the next two run the new objects'
		// Start and Update.
		Engine.Run(3 * Time.deltaTime);
	}

	static T Find<T>() where T : Component => Engine.scene.Select(o => o.GetComponent<T>()).First(c => c != null);
	/// <summary>
	/// Single throws unless exactly one Player-tagged object is in the scene; the ship template is
	/// not in it.
	/// </summary>
	static GameObject Ship => GameObject.FindGameObjectsWithTag("Player").Single();
	static GameObject Place(GameObject prefab, float x, float y) => Object.Instantiate(prefab, new Vector3(x, y, 0), Quaternion.identity);
	static int Count(string name) => Engine.scene.Count(o => o.name == name);
	/// <summary>
	/// The trailing newline makes the whole clip name match, so a name that only begins another
	/// does not.
	/// </summary>
	bool Heard(string clip) => output.ToString().Contains("sound: " + clip + "\n");

	static void Fire(int times)
	{
		for (int shot = 0; shot < times; shot++)
		{
			Engine.Run(0, KeyCode.Space);
		}
	}

	[Fact]
	public void TitleMusicPlaysAndItsButtonStartsTheGame()
	{
		Application.LoadLevel(0);
		Engine.Run(2 * Time.deltaTime);
		Assert.True(Heard("title music"));
		Assert.Equal("title", Engine.scene.Single().name);
		Assert.StartsWith("[Click here to play!!]", Engine.shown.Single());
		Engine.click = (150, 200);
		Engine.Run(3 * Time.deltaTime);
		Assert.Equal(new[] { "SCORE: 0", "LIVES: 3" }, Engine.shown);
		Assert.Equal(-0.13, Ship.transform.position.x, 2);
		Assert.Equal(-2.13, Ship.transform.position.y, 2);
	}

	[Fact]
	public void ArrowKeysMoveTheShipAtItsSpeedUntilItsBounds()
	{
		StartGame();
		// The ship starts near x -0.13, as the title test shows, so reaching 0.87 in five frames
		// means 1 unit in 0.1 s.
		Engine.Run(0.1f, KeyCode.RightArrow);
		Assert.Equal(0.87, Ship.transform.position.x, 2);
		Engine.Run(2, KeyCode.UpArrow, KeyCode.RightArrow);
		Assert.InRange(Ship.transform.position.x, 4.48f, 4.68f);
		Assert.InRange(Ship.transform.position.y, 2.5f, 2.7f);
		Engine.Run(3, KeyCode.DownArrow, KeyCode.LeftArrow);
		Assert.InRange(Ship.transform.position.x, -4.7f, -4.5f);
		Assert.InRange(Ship.transform.position.y, -2.5f, -2.3f);
	}

	[Fact]
	public void SpaceFiresAShotThatFliesUpAndDestroysAnEnemyShipFor100()
	{
		StartGame();
		// Space is held for five frames but pressed only in the first, so exactly one shot exists.
		Engine.Run(0.1f, KeyCode.Space);
		Assert.True(Heard("shoot"));
		var shot = Engine.scene.Single(o => o.name == "shot");
		Engine.Run(0.5f);
		Assert.Equal(9.47, shot.transform.position.y, 2);
		Engine.Run(0.45f);
		Assert.DoesNotContain(shot, Engine.scene);

		var enemy = Place(Find<SpawnController>().enemy[0], Ship.transform.position.x, 1);
		Fire(1);
		Engine.Run(0.2f);
		Assert.DoesNotContain(enemy, Engine.scene);
		Assert.Equal(1, Count("broken enemy"));
		Assert.True(Heard("enemy hit"));
		Assert.Equal(100, gameManager.score);
	}

	[Fact]
	public void LaserPickupGivesThreeSuperShotsThatPassThroughEnemies()
	{
		StartGame();
		var laser = Find<SpawnController>().powerup[0];
		Engine.Run(1, KeyCode.UpArrow);
		// After a second of UpArrow the ship rests near y 2.5. The pickup at y 4 is 1.5 away,
		// exactly its radius of 1 plus the ship's 0.5.
		Place(laser, Ship.transform.position.x, 4);
		Engine.Run(0);
		Assert.Equal(150, gameManager.score);
		Assert.Equal(1, Count("laser flash"));

		var enemy = Place(Find<SpawnController>().enemy[0], Ship.transform.position.x, Ship.transform.position.y + 2);
		Fire(1);
		Engine.Run(0.2f);
		Assert.DoesNotContain(enemy, Engine.scene);
		Assert.Equal(1, Count("super shot"));

		// A second pickup after two super shots restarts the count of three.
		Fire(1);
		Place(laser, Ship.transform.position.x, 4);
		Engine.Run(0);
		// Two of the three super shots were used and the pickup restores three. Four presses then
		// give three super shots and one plain shot, so 2 + 3 = 5 super shots are in the scene.
		Fire(4);
		Assert.Equal(5, Count("super shot"));
		Assert.Equal(1, Count("shot"));
	}

	[Fact]
	public void ShieldPickupAddsTenShieldUpTo100AndScores150()
	{
		StartGame();
		var pickup = Find<SpawnController>().powerup[1];
		gameManager.shield = 50;
		Place(pickup, Ship.transform.position.x, Ship.transform.position.y);
		Engine.Run(0);
		Assert.Equal((60, 150), (gameManager.shield, gameManager.score));
		Assert.Equal(1, Count("shield flash"));
		// 95 + 10 is capped at 100, and the score gains another 150.
		gameManager.shield = 95;
		Place(pickup, Ship.transform.position.x, Ship.transform.position.y);
		Engine.Run(0);
		Assert.Equal((100, 300), (gameManager.shield, gameManager.score));
	}

	[Fact]
	public void EnemyShipsDescendFireDownEverySecondAndLeaveAfterTen()
	{
		StartGame();
		var shooter = Find<SpawnController>().enemy[0];
		Place(shooter, Ship.transform.position.x, 1);
		var enemy = Place(shooter, 3, 4);
		Engine.Run(1.2f);
		// The enemy fell from 4 to 2.8 in 1.2 s, about one unit a second. One hit took 10 off the
		// shield, so its bar is 0.9 wide.
		Assert.Equal(2.8, enemy.transform.position.y, 1);
		Assert.Equal(90, gameManager.shield);
		Assert.Equal(0.9f, Find<gameManager>().shieldBar.transform.localScale.x);
		Engine.Run(9);
		Assert.DoesNotContain(enemy, Engine.scene);
	}

	[Theory]
	[InlineData(0)]
	[InlineData(1)]
	[InlineData(2)]
	public void EnemyShipsUfosAndTheirFireHitTheShieldWhileAboveZeroThenHealth(int source)
	{
		StartGame();
		var enemies = Find<SpawnController>().enemy;
		// Source 0 is the enemy ship, 1 the ufo and 2 the enemy shot template, each placed on the
		// ship twice.
		var attacker = source < 2 ? enemies[source] : enemies[0].GetComponent<EnemyController>().projectile;
		gameManager.shield = 10;
		for (int hit = 0; hit < 2; hit++)
		{
			Place(attacker, Ship.transform.position.x, Ship.transform.position.y);
			Engine.Run(2 * Time.deltaTime);
		}
		// The first hit takes the last 10 of shield and the second 10 of health, so the bars scale
		// to 90/100 and 0/100.
		Assert.Equal((0, 90), (gameManager.shield, gameManager.health));
		var hud = Find<gameManager>();
		Assert.Equal((0.9f, 0f), (hud.healthBar.transform.localScale.x, hud.shieldBar.transform.localScale.x));
	}

	[Fact]
	public void UfosDescendFireFromTheirThreeGunsAndOneShotDestroysThemFor250()
	{
		StartGame();
		var ufo = Place(Find<SpawnController>().enemy[1], 3, 4);
		// 1.02 s is 51 frames; the guns' x offsets of -0.5, 0 and 0.5 from the ufo at 3 give the
		// expected shot positions.
		Engine.Run(1.02f);
		Assert.Equal(new[] { 2.5, 3, 3.5 }, Engine.scene.Where(o => o.name == "enemy shot").Select(o => Math.Round(o.transform.position.x, 2)));
		Assert.InRange(ufo.transform.position.y, 2.9f, 3.1f);
		Place(Ship.GetComponent<PlayerController>().projectile, 3, ufo.transform.position.y - 1);
		Engine.Run(0.1f);
		Assert.DoesNotContain(ufo, Engine.scene);
		Assert.True(Heard("ufo hit"));
		Assert.Equal(250, gameManager.score);
	}

	[Fact]
	public void EnemiesSpawnFasterEachTimeUntilTheRateResetsAndAPickupComesEvery21Seconds()
	{
		StartGame();
		var spawner = Find<SpawnController>();
		Engine.Run(5);
		Assert.InRange(GameObject.FindGameObjectsWithTag("enemy").Single().transform.position.x, -4.5f, 4.48f);
		Assert.Equal(4.9, spawner.spawnRate, 3);
		Engine.Run(16.1f);
		Assert.Single(GameObject.FindGameObjectsWithTag("powerUp").Concat(GameObject.FindGameObjectsWithTag("shieldPU")));
		spawner.spawnRate = spawner.timer = 0.55f;
		Engine.Run(0);
		Assert.Equal(3, spawner.spawnRate);
	}

	[Fact]
	public void ALostShipComesBackAfterTwoSecondsUntilNoLivesAreLeftAndRestartResetsTheGame()
	{
		StartGame();
		gameManager.shield = 30;
		gameManager.health = 0;
		Engine.Run(0);
		Assert.Empty(GameObject.FindGameObjectsWithTag("Player"));
		Assert.Equal(1, Count("broken ship"));
		Assert.True(Heard("death"));
		Assert.Equal((2, 100, 100), (gameManager.lives, gameManager.health, gameManager.shield));
		Engine.Run(1.9f);
		Assert.Empty(GameObject.FindGameObjectsWithTag("Player"));
		// 1.9 s then 0.14 s makes 2.04 s, so the two checks fall just before and just after two
		// seconds.
		Engine.Run(0.14f);
		Assert.Single(GameObject.FindGameObjectsWithTag("Player"));

		gameManager.lives = 0;
		gameManager.health = 0;
		gameManager.score = 450;
		Engine.Run(0);
		Assert.Equal(new[] { "SCORE: 450", "LIVES: 0", "GAME OVER!", "[Click here to play again!] at 325, 300, size 250 x 100" }, Engine.shown);
		// (400, 350) falls inside the button: 325 ≤ 400 < 575 and 300 ≤ 350 < 400.
		Engine.click = (400, 350);
		Engine.Run(3 * Time.deltaTime);
		Assert.Equal((0, 3, 100, 100, false), (gameManager.score, gameManager.lives, gameManager.health, gameManager.shield, gameManager.gameOver));
		Assert.Single(GameObject.FindGameObjectsWithTag("Player"));
	}

	[Fact]
	public void MusicChainsItsTracksPlaysGameOverOnceAndMutes()
	{
		StartGame();
		// Removing the spawner keeps spawned enemies and pickups out of the long runs that follow.
		Object.Destroy(Find<SpawnController>().gameObject);
		Assert.True(Heard("music 1"));
		// music 1 lasts 8 s and music 2 lasts 185 s, so each run just passes the end of the track
		// before.
		Engine.Run(8.1f);
		Assert.True(Heard("music 2"));
		Engine.Run(185);
		Assert.True(Heard("music 3"));
		gameManager.gameOver = true;
		Engine.Run(0.1f);
		// The game over music must start only once, though five frames pass with gameOver set.
		Assert.Single(Regex.Matches(output.ToString(), "game over music"));
		var music = Find<musicController>();
		Assert.True(music.audio.isPlaying);
		music.mute = true;
		Engine.Run(0);
		Assert.False(music.audio.isPlaying);
	}

	[Fact]
	public void DebrisGoesAfterEightSeconds()
	{
		StartGame();
		var debris = Place(Find<gameManager>().brokenPlayer, 0, 0);
		// 7.9 s and then 0.2 s more bracket the eight seconds.
		Engine.Run(7.9f);
		Assert.Contains(debris, Engine.scene);
		Engine.Run(0.2f);
		Assert.DoesNotContain(debris, Engine.scene);
	}
}
