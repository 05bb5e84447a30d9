/*
 * Plays an opening clip, then the second track after 8 seconds and the third after 193 seconds.
 * Each plays once, and only when nothing else is playing. Mute stops the music every frame, and
 * game over stops it and plays the fourth clip once.
 */
using UnityEngine;

public class musicController : MonoBehaviour 
{
	public float musicTimer;
	public AudioClip[] gameMusic = new AudioClip[4];
	public bool playing;
	public bool playing2;
	public bool playingGO;
	public bool mute;
	

	// Use this for initialization
	private void Start () 
	{
		audio.PlayOneShot(gameMusic[0]);
	}
	
	// Update is called once per frame
	private void Update () 
	{
		musicTimer += Time.deltaTime;
		
		if(!audio.isPlaying && (musicTimer >= 8f) && !playing)
		{
			audio.PlayOneShot(gameMusic[1]);
			playing = true;
		}
		
		if(!audio.isPlaying && (musicTimer >= 193f) && !playing2)
		{
			audio.PlayOneShot(gameMusic[2]);
			playing2 = true;
		}
		
		if(mute)
		{
			audio.Stop();
		}
		if(gameManager.gameOver == true && !playingGO)
		{
			playingGO = true;
			audio.Stop();
			audio.PlayOneShot(gameMusic[3]);
		}
	}
}
