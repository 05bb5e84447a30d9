/*
 * Moves a shot along its local up axis until dieAfter seconds pass. When it reaches the player it
 * plays a sound and removes itself, while PlayerController applies the damage.
 */
using UnityEngine;

public class enemyProjectile : MonoBehaviour 
{
	public float speed = 20;
	public float dieAfter = 1;
	public float timer;
	public AudioClip hitPlayer;


	// Use this for initialization
	private void Start () 
	{
	
	}
	
	// Update is called once per frame
	private void Update () 
	{
		timer += Time.deltaTime;
		if (timer >= dieAfter)
		{
			Destroy(gameObject);
		}
		transform.Translate (Vector3.up * Time.deltaTime * speed);

	}

	private void OnTriggerEnter(Collider other)
	{
		if(other.gameObject.tag == "Player")
		{
			AudioSource.PlayClipAtPoint(hitPlayer, transform.position);
			Destroy(gameObject, 0.01f);
		}
	}
}
