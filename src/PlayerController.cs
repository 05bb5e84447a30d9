/*
 * Handles the player ship. Each frame, Update calls ActionController, which fires on Space and
 * moves the ship with the arrow keys inside fixed bounds. OnTriggerEnter takes damage into the
 * static shield and health in gameManager, or sets the weaponState and specialCounter that the
 * next Space press reads.
 */
using UnityEngine;

public class PlayerController : MonoBehaviour 
{
	public GameObject projectile;
	public float speed = 10f;
	public int weaponState = 1;	
	public AudioClip shootSound01;
	public AudioClip shootSound02;
	public GameObject superProjectile;
	public int specialCounter = 0;
	public GameObject shieldPowerup;
	public GameObject lazerPowerup;





	// Use this for initialization
	private void Start () 
	{
	
	}
	
	// Update is called once per frame
	private void Update () 
	{
		ActionController();
	}
	
	private void ActionController()
	{
		
		if (Input.GetKeyDown(KeyCode.Space))
		{
			if(weaponState == 1)
			{
				AudioSource.PlayClipAtPoint(shootSound01, transform.position);
				Instantiate (projectile, this.gameObject.transform.position, Quaternion.identity);
			}
			
			if(weaponState == 2)
			{
				AudioSource.PlayClipAtPoint(shootSound02, transform.position);
				Instantiate (superProjectile, this.gameObject.transform.position, Quaternion.identity);
				specialCounter ++;
			}
			
			// This check runs after both fire branches, so the third super shot drops back to the
			// normal weapon. The counter goes 1, 2, 3 and is then reset.
			if (specialCounter == 3)
			{
				specialCounter = 0;
				weaponState = 1;
			}
			
			
		}

		if(Input.GetKey(KeyCode.UpArrow))
		{
			// The bound is checked before the step, so the ship can pass it by one frame's move.
			// At speed 10 and 0.02 s a frame, a ship at y 2.5 reaches 2.7.
			if(this.gameObject.transform.position.y <= 2.5f)
			{
				transform.Translate(Vector3.up * Time.deltaTime * speed);
			}
		}
		if(Input.GetKey(KeyCode.DownArrow))
		{
			if(this.gameObject.transform.position.y >= -2.3f)
			{
				transform.Translate(Vector3.down * Time.deltaTime * speed);
			}
		}
		if(Input.GetKey(KeyCode.LeftArrow))
		{
			if(this.gameObject.transform.position.x >= -4.5f)
			{
				transform.Translate(Vector3.left * Time.deltaTime * speed);
			}
		}
		if(Input.GetKey(KeyCode.RightArrow))
		{
			if(this.gameObject.transform.position.x <= 4.48f)
			{
				transform.Translate(Vector3.right * Time.deltaTime * speed);
			}
		}
	}
	
	private void OnTriggerEnter(Collider other)
	{
		if(other.gameObject.tag == "enemyProjectile")
		{
			// The shield takes hits before health does. A hit at shield 5 leaves it at -5 with
			// health unchanged, so only the next hit reaches health.
			if(gameManager.shield > 0)
			{
				gameManager.shield = gameManager.shield - 10;
			} 
			else if (gameManager.shield <= 0)
			{
				gameManager.health = gameManager.health - 10;
			}
		}
		
		if(other.gameObject.tag == "powerUp")
		{
			Instantiate(lazerPowerup, this.gameObject.transform.position, Quaternion.identity);
			specialCounter = 0;
			weaponState = 2;
		}

		if(other.gameObject.tag == "shieldPU")
		{
			Instantiate(this.shieldPowerup, this.gameObject.transform.position, Quaternion.identity);
		}
		
	}
}
