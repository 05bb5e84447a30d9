/*
 * Drives a UFO that drifts down, fires from every gun placement at a fixed interval and removes
 * itself after dieAfter seconds. A player projectile scores 250, and touching the player costs
 * shield, or health once the shield is at zero or below. Both cases play the hit sound and leave a
 * broken UFO behind.
 */
using UnityEngine;

public class UFOScript : MonoBehaviour 
{
	public float speed = 1.0f;
	public float timer;
	public float fireRate = 1.0f;
	public GameObject[] gunPlacements = new GameObject[3];
	public GameObject projectile;
	public float deathTimer;
	public float dieAfter = 10f;
	public AudioClip ufoHit;
	public GameObject brokenUFO;
	// Use this for initialization
	void Start () 
	{
	
	}
	
	// Update is called once per frame
	void Update () 
	{
		transform.Translate(Vector3.down * Time.deltaTime * speed);
		timer += Time.deltaTime;
		if (timer >= fireRate)
		{
			timer = 0;
			Fire ();
		}
		deathTimer += Time.deltaTime;
		if (deathTimer >= dieAfter)
		{
			Destroy(gameObject);
		}
	}

	private void Fire()
	{
		foreach(GameObject gun in gunPlacements)
		{
			// The 180-degree x rotation turns the projectile's own upward movement into movement
			// down the screen.
			Instantiate (projectile, gun.transform.position, Quaternion.Euler(180,0,0));
		}
	}	

	private void OnTriggerEnter(Collider other)
	{
		if(other.gameObject.tag == "projectile")
		{
			AudioSource.PlayClipAtPoint(ufoHit, transform.position);
			Instantiate(brokenUFO, this.gameObject.transform.position, Quaternion.Euler (0,0,180));
			Destroy(gameObject);
			gameManager.score = gameManager.score + 250;
		}
		if(other.gameObject.tag == "Player")
		{
			AudioSource.PlayClipAtPoint(ufoHit, transform.position);
			Instantiate(brokenUFO, this.gameObject.transform.position, Quaternion.Euler (0,0,180));
			Destroy(gameObject);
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
