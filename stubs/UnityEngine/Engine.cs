// A plain stand-in for the Unity engine: the scene, the frame loop in Unity's order, time, input
// and level loading. Engine holds what the host drives it with.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		public static Action[] levels;
		public static readonly List<GameObject> scene = new List<GameObject>();
		/// <summary>The GUI's labels and buttons of the last frame.</summary>
		public static readonly List<string> shown = new List<string>();
		/// <summary>A click at this screen point lands in the next frame.</summary>
		public static (float x, float y)? click;
		internal static int? levelToLoad;
		internal static readonly Dictionary<GameObject, float> doomed = new Dictionary<GameObject, float>();
		static readonly List<(MonoBehaviour owner, IEnumerator routine, float due)> coroutines = new List<(MonoBehaviour, IEnumerator, float)>();
		static HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();

		/// <summary>Holds the keys for this many seconds of frames, at least one; they go down in the first.</summary>
		public static void Run(float seconds, params KeyCode[] keys)
		{
			Input.held.UnionWith(keys);
			Input.pressed.UnionWith(keys);
			for (int frame = Math.Max(1, (int)Math.Round(seconds / Time.deltaTime)); frame > 0; frame--)
			{
				Frame();
			}
			Input.held.Clear();
		}

		static void Frame()
		{
			Time.frames++;
			var behaviours = Behaviours();
			foreach (var behaviour in behaviours.Where(b => !b.started))
			{
				behaviour.started = true;
				Send(behaviour, "Start");
			}
			behaviours.ForEach(b => Send(b, "Update"));
			foreach (var coroutine in coroutines.Where(c => c.due <= Time.time).ToList())
			{
				coroutines.Remove(coroutine);
				Resume(coroutine.owner, coroutine.routine);
			}

			var colliders = scene.SelectMany(o => o.components).OfType<Collider>().ToList();
			var overlaps = new HashSet<(Collider, Collider)>();
			for (int i = 0; i < colliders.Count; i++)
			{
				for (int j = i + 1; j < colliders.Count; j++)
				{
					var (a, b) = (colliders[i], colliders[j]);
					var distance = a.transform.position - b.transform.position;
					if (distance.x * distance.x + distance.y * distance.y <= (a.radius + b.radius) * (a.radius + b.radius) && overlaps.Add((a, b)) && !touching.Contains((a, b)))
					{
						a.gameObject.components.OfType<MonoBehaviour>().ToList().ForEach(m => Send(m, "OnTriggerEnter", b));
						b.gameObject.components.OfType<MonoBehaviour>().ToList().ForEach(m => Send(m, "OnTriggerEnter", a));
					}
				}
			}
			touching = overlaps;

			shown.Clear();
			Behaviours().ForEach(b => Send(b, "OnGUI"));

			foreach (var obj in doomed.Where(d => d.Value <= Time.time).Select(d => d.Key).ToList())
			{
				Remove(obj);
			}
			click = null;
			Input.pressed.Clear();
			if (levelToLoad is int level)
			{
				levelToLoad = null;
				scene.ToList().ForEach(Remove);
				levels[level]();
			}
		}

		static List<MonoBehaviour> Behaviours() => scene.SelectMany(o => o.components).OfType<MonoBehaviour>().ToList();

		static void Send(MonoBehaviour behaviour, string message, params object[] args) =>
			behaviour.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(behaviour, args);

		/// <summary>Runs the coroutine to its next yield, and has it resume once that wait is over.</summary>
		internal static void Resume(MonoBehaviour owner, IEnumerator routine)
		{
			if (scene.Contains(owner.gameObject) && routine.MoveNext())
			{
				coroutines.Add((owner, routine, Time.time + ((WaitForSeconds)routine.Current).seconds));
			}
		}

		static void Remove(GameObject obj)
		{
			scene.Remove(obj);
			doomed.Remove(obj);
			coroutines.RemoveAll(c => c.owner.gameObject == obj);
			obj.transform.children.ForEach(child => Remove(child.gameObject));
		}
	}

	public static class Time
	{
		public const float deltaTime = 0.02f;
		internal static int frames;
		internal static float time => frames * deltaTime;
	}

	public static class Input
	{
		internal static readonly HashSet<KeyCode> held = new HashSet<KeyCode>();
		internal static readonly HashSet<KeyCode> pressed = new HashSet<KeyCode>();

		public static bool GetKey(KeyCode key) => held.Contains(key);
		public static bool GetKeyDown(KeyCode key) => pressed.Contains(key);
	}

	public enum KeyCode { Space, UpArrow, DownArrow, LeftArrow, RightArrow }

	public static class Application
	{
		/// <summary>At the end of the frame every scene object goes and the level registered under index is built.</summary>
		public static void LoadLevel(int index) => Engine.levelToLoad = index;
	}

	public class WaitForSeconds
	{
		internal float seconds;

		public WaitForSeconds(float seconds) => this.seconds = seconds;
	}
}
