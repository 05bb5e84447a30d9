using UnityEngine;

public class Projectile : MonoBehaviour {
	public float speed = 20;
	public float dieAfter = 1;
	public float timer;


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
		// Destroy takes effect at frame end, so the last translate still runs in the frame the
		// timer runs out.
		transform.Translate (Vector3.up * Time.deltaTime * speed);

	}

	private void OnTriggerEnter(Collider other)
	{
		if(other.gameObject.tag == "enemy")
		{
			// The short delay lets the enemy's own trigger handler see this projectile before it
			// goes.
			Destroy(gameObject, 0.01f);
		}
	}
}
