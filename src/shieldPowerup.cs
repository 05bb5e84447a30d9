/*
 * Spins a shield pickup until it expires. When the player touches it, it restores shield, adds 150
 * to the score and removes itself.
 */
using UnityEngine;

public class shieldPowerup : MonoBehaviour 
{
	public float fallSpeed = 0.005f;
	public float timer;
	public float dieAfter = 10;
	public AudioClip gotPowerupSound;

	
	// Use this for initialization
	private void Start () 
	{
		
	}
	
	// Update is called once per frame
	private void Update () 
	{
		transform.Rotate(Vector3.right * Time.deltaTime * fallSpeed);		//slow spin
		timer += Time.deltaTime;
		if (timer >= dieAfter)
		{
			Destroy(gameObject);
		}
	} 

	private void OnTriggerEnter(Collider other)
	{
		if(other.gameObject.tag == "Player")
		{
			// The shield is capped at 100, so 95 becomes 100 while 85 becomes 95.
			if(gameManager.shield >= 90)
			{
				gameManager.shield = 100;
			}

			if(gameManager.shield < 90)
			{
				gameManager.shield += 10;
			}
			gameManager.score += 150;
			AudioSource.PlayClipAtPoint(gotPowerupSound, transform.position);
			Destroy(this.gameObject);
		}
	}
}
