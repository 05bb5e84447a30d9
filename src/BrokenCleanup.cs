using UnityEngine;

public class BrokenCleanup : MonoBehaviour
{
	public float timer;		
	// Update is called once per frame
	private void Update () 
	{
		timer += Time.deltaTime;
		// Removes the debris object about eight seconds after it appears, counted in frame time.
		if (timer > 8)
		{
			Destroy(gameObject);
		}
	}
}
