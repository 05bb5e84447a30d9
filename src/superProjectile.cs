/*
 * Moves the powered-up shot upward, resets its scale and trail width every frame, and removes it
 * after dieAfter seconds.
 */
using UnityEngine;

public class superProjectile : MonoBehaviour 
{
	public float speed = 10;
	public float resizeSpeed = 20;
	public float dieAfter = 1;
	public float timer;
	 
	Vector3 resize = new Vector3(0.1227462f, 0.1227462f, 0.1227462f);
	TrailRenderer trail;

	// Use this for initialization
	private void Start () 
	{
		trail = this.gameObject.GetComponent<TrailRenderer>();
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
		
		gameObject.transform.localScale = resize;
		trail.startWidth = 5;




	}
	
	private void OnTriggerEnter(Collider other)
	{
		if(other.gameObject.tag == "enemy")
		{
			// The shot keeps going after it hits an enemy. With the default dieAfter of 1, Update
			// removes it before this 5-second delay ends.
			Destroy(gameObject, 5f);
		}
	}
}
