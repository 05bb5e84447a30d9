using UnityEngine;

public class titleScript : MonoBehaviour 
{
	public bool mute = false;
	public AudioClip titleMusic;
	// Use this for initialization
	private void Start () 
	{
		// Plays only if nothing is already playing on this source, so the title music does not
		// stack.
		if(!audio.isPlaying)
		{
			audio.PlayOneShot(titleMusic);	
		}
	}
	
	// Update is called once per frame
	private void Update () 
	{
	
	}

	private void OnGUI()
	{
		if (GUI.Button(new Rect(Screen.width/2 - 300, Screen.height/2 - 150, 150, 150), "Click here to play!!"))
		{
			// Loads scene 1, the same index the game-over restart uses.
			Application.LoadLevel(1);
		}
	}
}
