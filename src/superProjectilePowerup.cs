/*
 * Spins a weapon pickup until it expires. When the player touches it, it adds 150 to the score,
 * plays a sound and removes itself.
 */
using UnityEngine;

public class superProjectilePowerup : MonoBehaviour 
{
	public float fallSpeed = 0.005f;
	public float timer;
	public float dieAfter = 10f;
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

			// The weapon switch happens in PlayerController, when the ship touches an object
			// tagged powerUp.
			gameManager.score += 150;
			AudioSource.PlayClipAtPoint(gotPowerupSound, transform.position);
			Destroy(this.gameObject);
		}
	}
}
