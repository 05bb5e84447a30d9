using UnityEngine;
using System.Collections;

public class gameManager : MonoBehaviour 
{
	public GUIStyle HUDStyle;					//GUIStyle that I set dark red in inspector.
	public GUIStyle HUDStyleScore;
	public static int score;
	public GameObject healthBar;
	public GameObject shieldBar;
	public GameObject playerShip;
	public static bool gameOver;
	public AudioClip deathSound;
	public GameObject brokenPlayer;
	public Vector3 shieldVec = new Vector3(1f, 1, 1);
	public Vector3 healthVec = new Vector3(1f, 1, 1);
	/// <summary>
	/// Holds the ship found by tag, because playerShip names the prefab and not the spawned copy.
	/// </summary>
	private GameObject[] findPlayer = new GameObject[1];			//Destroy(playerShip) was destroying my spawned ship so i made an array


	
	//game settings 									
	public static int lives = 3;
	/// <summary>
	/// These are static, so they outlive scene loads and are reset by hand on restart.
	/// </summary>
	public static int health = 100;
	public static int shield = 100;
	public static float difficulty = .1f;


	// Use this for initialization
	private void Start () 
	{
		Instantiate(playerShip, new Vector3(-0.1282912f,-2.130133f,4.784287f), Quaternion.identity);					//regular space ship
	}
	
	// Update is called once per frame
	private void Update () 
	{
		// Bar width scales with the value, e.g. health 40 gives x 0.4; negative values are not
		// clamped.
		healthVec.x = health/100.0f;
		healthBar.transform.localScale = healthVec;

		shieldVec.x = shield/100.0f;
		shieldBar.transform.localScale = shieldVec;

		// Runs once per death: Spawn resets health to 100 right away, so this frame's check is not
		// met again during the delay.
		if(health <= 0 && !gameOver)
		{
			// Expects exactly one object tagged Player; index 0 is taken with no empty check.
			findPlayer = GameObject.FindGameObjectsWithTag("Player");
			Instantiate(brokenPlayer, findPlayer[0].transform.position, Quaternion.identity);
			Destroy(findPlayer[0]);
			AudioSource.PlayClipAtPoint(deathSound, transform.position);
			// Lives count down to zero with a respawn each time, so the player gets lives+1 ships
			// before game over.
			if (lives > 0)			//if my lives variable (int) is greater than 0
			{
				lives--;			//minus one to my lives variable, so that we can track the correct amount of lives we have remaining
				StartCoroutine(Spawn(2f));
			}
			else //If all lives are lost then my game over bool is set to true
				gameOver = true;
		}
	}	
	
	void OnGUI()
	{
		GUI.Label(new Rect(10, 100, 100, 20), "SCORE: " + score.ToString(), HUDStyleScore);
		GUI.Label(new Rect(10, 130, 100, 20), "LIVES: " + lives.ToString(), HUDStyleScore);	

		if (gameOver)
		{
			GUI.Label(new Rect(Screen.width/2 - 50, Screen.height/2 - 50, 100, 100), "GAME OVER!", HUDStyleScore);
			if (GUI.Button(new Rect(Screen.width/2 - 75, Screen.height/2, 250, 100), "Click here to play again!"))
			{
				// The statics are reset after the load call, since they are not tied to the scene.
				Application.LoadLevel (1);
				gameOver = false;
				health = 100;
				shield = 100;
				lives = 3;
				score = 0;


			}
		}
	}
	
	IEnumerator Spawn(float delay)
	{
		// Reset before the wait so the death branch in Update does not fire again while the ship
		// is missing.
		health = 100;
		shield = 100;
		yield return new WaitForSeconds(delay);
		Instantiate(playerShip, new Vector3(-0.1282912f,-2.130133f,4.784287f), Quaternion.identity);					//Instantiate player ship, which will respawn at this location
	}

	
	
}
