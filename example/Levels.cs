/*
 * Builds the title and game levels in code for Engine.levels to call. Objects made with new
 * GameObject are templates kept out of the scene. Place copies one into the scene. Instantiate
 * points fields inside the copied hierarchy at the copies, while fields to anything else, such as
 * templates or bars already placed, keep their targets. Game therefore wires every template first
 * and places the manager, spawner and music last.
 */
using UnityEngine;

/// <summary>
/// The host's part of the two levels: what Unity's scenes and prefabs hold, built in code. Each
/// scene object is placed as a copy of its template; the other templates stay out of the scene as
/// prefabs.
/// </summary>
public static class Levels
{
	public static void Title()
	{
		var title = new GameObject("title");
		title.AddComponent<AudioSource>();
		title.AddComponent<titleScript>().titleMusic = new AudioClip("title music", 120);
		Place(title);
	}

	public static void Game()
	{
		// A placed shot touches a placed enemy ship when their centres are within 0.1 + 0.5 = 0.6
		// units, the sum of their collider radii.
		var shot = Prefab("shot", "projectile", 0.1f);
		shot.AddComponent<Projectile>();
		var superShot = Prefab("super shot", "projectile", 0.1f);
		superShot.AddComponent<superProjectile>();
		superShot.AddComponent<TrailRenderer>();
		var enemyShot = Prefab("enemy shot", "enemyProjectile", 0.1f);
		enemyShot.AddComponent<enemyProjectile>().hitPlayer = Clip("player hit");

		var ship = Prefab("ship", "Player", 0.5f);
		var player = ship.AddComponent<PlayerController>();
		player.projectile = shot;
		player.superProjectile = superShot;
		player.shootSound01 = Clip("shoot");
		player.shootSound02 = Clip("super shoot");
		player.lazerPowerup = Debris("laser flash");
		player.shieldPowerup = Debris("shield flash");

		var enemyShip = Prefab("enemy ship", "enemy", 0.5f);
		var enemy = enemyShip.AddComponent<EnemyController>();
		enemy.projectile = enemyShot;
		enemy.enemyHitSound = Clip("enemy hit");
		enemy.brokenEnemy = Debris("broken enemy");

		var ufo = Prefab("ufo", "enemy", 0.6f);
		var ufoScript = ufo.AddComponent<UFOScript>();
		// The three guns are children at x offsets -0.5, 0 and 0.5 and y -0.3. Instantiate copies
		// them with the ufo and points gunPlacements at the copies, so a ufo placed at x 3 fires
		// from 2.5, 3 and 3.5.
		for (int i = 0; i < 3; i++)
		{
			var gun = new GameObject("gun");
			gun.transform.parent = ufo.transform;
			gun.transform.position = new Vector3(i * 0.5f - 0.5f, -0.3f, 0);
			ufoScript.gunPlacements[i] = gun;
		}
		ufoScript.projectile = enemyShot;
		ufoScript.ufoHit = Clip("ufo hit");
		ufoScript.brokenUFO = Debris("broken ufo");

		// Pickups stay at y 4; the ship stops near 2.5, so their reach covers the gap.
		var laser = Prefab("laser pickup", "powerUp", 1f);
		laser.AddComponent<superProjectilePowerup>().gotPowerupSound = Clip("powerup");
		var shield = Prefab("shield pickup", "shieldPU", 1f);
		shield.AddComponent<shieldPowerup>().gotPowerupSound = Clip("powerup");

		var manager = new GameObject("gameManager").AddComponent<gameManager>();
		// The bars are placed first and are not the manager's children, so the placed manager
		// keeps these live bars instead of getting copies.
		manager.healthBar = Place(new GameObject("healthBar"));
		manager.shieldBar = Place(new GameObject("shieldBar"));
		manager.playerShip = ship;
		manager.brokenPlayer = Debris("broken ship");
		manager.deathSound = Clip("death");
		Place(manager.gameObject);

		var spawner = new GameObject("spawner").AddComponent<SpawnController>();
		// The arrays hold templates outside the spawner's hierarchy, so the placed spawner keeps
		// pointing at them.
		spawner.enemy = new[] { enemyShip, ufo };
		spawner.powerup = new[] { laser, shield };
		Place(spawner.gameObject);

		var music = new GameObject("music");
		music.AddComponent<AudioSource>();
		music.AddComponent<musicController>().gameMusic = new[]
		{
			new AudioClip("music 1", 8), new AudioClip("music 2", 185), new AudioClip("music 3", 180), new AudioClip("game over music", 30)
		};
		Place(music);
	}

	static GameObject Prefab(string name, string tag, float radius)
	{
		var prefab = new GameObject(name) { tag = tag };
		prefab.AddComponent<Collider>().radius = radius;
		return prefab;
	}

	static GameObject Debris(string name)
	{
		var debris = new GameObject(name);
		debris.AddComponent<BrokenCleanup>();
		return debris;
	}

	static AudioClip Clip(string name) => new AudioClip(name, 1);

	static GameObject Place(GameObject template) => Object.Instantiate(template, Vector3.zero, Quaternion.identity);
}
