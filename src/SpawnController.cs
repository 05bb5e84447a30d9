/*
 * Spawns a random enemy on one timer and a random powerup on a slower timer. Both appear at the
 * top of the play area, at a random x between -4.5 and 4.48.
 */
using UnityEngine;

public class SpawnController : MonoBehaviour 
{
	public GameObject[] enemy = new GameObject[2];
	public GameObject[] powerup = new GameObject[2];
	public float timer;
	public float powerupTimer;
	public int enemyType;
	public int PUType;
	public float spawnRate = 5.0f;
	public float powerupSpawnRate = 21;

	public Vector3 spawnLocation = Vector3.zero;

	


	
	// Use this for initialization
	private void Start () 
	{
		spawnLocation.x = 0.0f;
		spawnLocation.z = 4.784287f;
		spawnLocation.y = 4.0f;
		Random.seed = (int)System.DateTime.UtcNow.ToBinary();
	}
	
	// Update is called once per frame
	private void Update () 
	{
		powerupTimer += Time.deltaTime;
		timer += Time.deltaTime;
		if( timer >= spawnRate)
		{ 
			spawnLocation.x = Random.Range( -4.5f, 4.48f);
			timer = 0.0f;
			// The integer form of Range excludes its top, so only index 0 or 1 is picked.
			enemyType = Random.Range(0,2);
			Instantiate(enemy[enemyType], spawnLocation, Quaternion.identity);
			// Each spawn shortens the interval by gameManager.difficulty. With 0.1 it goes 5, 4.9,
			// 4.8 and so on, and at 0.5 or below it jumps back to 3.
			if(spawnRate > .5)
			{
				spawnRate -= gameManager.difficulty;
			}
			if(spawnRate <= .5)
				{
					spawnRate = 3f;
				}
			


		}
		if (powerupTimer >= powerupSpawnRate)
		{
			PUType = Random.Range(0, 2);
			spawnLocation.x = Random.Range(-4.5f, 4.48f);
			powerupTimer = 0;
			Instantiate(powerup[PUType], spawnLocation, Quaternion.identity);
		}
	}
}
