using UnityEngine;

public class EnemyController : MonoBehaviour 
{
	public float speed = 1.0f;				//ENEMY SCRIPT
	public float timer;
	public float fireRate = 1.0f;
	public float deathTimer;
	public float dieAfter = 10f;
	public GameObject projectile;
	public AudioClip enemyHitSound;
	public GameObject brokenEnemy;


	// Use this for initialization
	private void Start () 
	{
	
	}
	
	// Update is called once per frame
	private void Update () 
	{
		timer += Time.deltaTime;
		// Fires at most once per frame; the timer resets to zero, so any overshoot past fireRate
		// is dropped.
		if (timer >= fireRate)
		{
			timer = 0;
			Fire ();
		}

		transform.Translate(Vector3.down * Time.deltaTime * speed);

		deathTimer += Time.deltaTime;
		if (deathTimer >= dieAfter)
		{
			Destroy(gameObject);
		}

	}

	private void Fire()
	{
		// Rotated 180 degrees on x so the projectile's own upward travel points down the screen.
		Instantiate (projectile, this.gameObject.transform.position, Quaternion.Euler(180,0,0));
	}


	private void OnTriggerEnter(Collider other)
	{
		if(other.gameObject.tag == "projectile")
		{
			AudioSource.PlayClipAtPoint(enemyHitSound, transform.position);			//let’s hear the sound of my asteroid hitting the ship
			// Debris spawns before this object is destroyed, at its last position.
			Instantiate(brokenEnemy, this.gameObject.transform.position, Quaternion.Euler (0,0,180));		//Bang! broken asteroid appears
			Destroy(gameObject);
			// Score is static on gameManager, so every enemy adds to one shared total.
			gameManager.score = gameManager.score + 100;
		}
		if(other.gameObject.tag == "Player")
		{
			AudioSource.PlayClipAtPoint(enemyHitSound, transform.position);			//let’s hear the sound of my asteroid hitting the ship
			Instantiate(brokenEnemy, this.gameObject.transform.position, Quaternion.Euler (0,0,180));		//Bang! broken asteroid appears
			Destroy(gameObject);
			// Damage goes to the shield while it is above zero, otherwise to health; a shield of 5
			// drops to -5 and is not clamped.
			if(gameManager.shield > 0)
			{
				gameManager.shield = gameManager.shield - 10;
			} 
			else if (gameManager.shield <= 0)
			{
				gameManager.health = gameManager.health - 10;
			}
		}
		
	}
}
