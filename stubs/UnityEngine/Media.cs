// A plain stand-in for the Unity engine: sound and the immediate-mode GUI. The sound device is
// stood in for by a line `sound: <clip name>` for each clip started; the GUI is kept as text.
using System;

namespace UnityEngine
{
	public class AudioClip : Object
	{
		public float length;

		public AudioClip(string name, float length)
		{
			this.name = name;
			this.length = length;
		}
	}

	public class AudioSource : Component
	{
		float end;

		public bool isPlaying => Time.time < end;

		public void PlayOneShot(AudioClip clip)
		{
			end = Math.Max(end, Time.time + clip.length);
			PlayClipAtPoint(clip, transform.position);
		}

		public void Stop() => end = 0;

		public static void PlayClipAtPoint(AudioClip clip, Vector3 position) => Console.WriteLine("sound: " + clip.name);
	}

	public class GUIStyle
	{
	}

	public static class GUI
	{
		public static void Label(Rect position, string text, GUIStyle style) => Engine.shown.Add(text);

		/// <summary>True in the frame a click lands inside the rect.</summary>
		public static bool Button(Rect position, string text)
		{
			Engine.shown.Add($"[{text}] at {position.x}, {position.y}, size {position.width} x {position.height}");
			return Engine.click is (float x, float y) && x >= position.x && x < position.x + position.width && y >= position.y && y < position.y + position.height;
		}
	}
}
