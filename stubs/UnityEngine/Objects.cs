// A plain stand-in for the Unity engine: game objects, their components, and prefabs copied into
// the scene. An object made with new GameObject is a template kept out of the scene; Instantiate
// puts a live copy in.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		public string name;

		/// <summary>
		/// Copies the object with its children and components; fields that point into the copied
		/// hierarchy are pointed at the copies.
		/// </summary>
		public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
		{
			var copies = new Dictionary<object, object>();
			var copy = Copy(original, copies);
			foreach (var behaviour in copies.Values.OfType<MonoBehaviour>())
			{
				foreach (var field in behaviour.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
				{
					var value = field.GetValue(behaviour);
					if (value is GameObject[] array)
					{
						field.SetValue(behaviour, Array.ConvertAll(array, g => g != null && copies.TryGetValue(g, out var c) ? (GameObject)c : g));
					}
					else if (value != null && copies.TryGetValue(value, out var mapped))
					{
						field.SetValue(behaviour, mapped);
					}
				}
			}
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			return copy;
		}

		static GameObject Copy(GameObject original, Dictionary<object, object> copies)
		{
			var copy = (GameObject)original.MemberwiseClone();
			copies[original] = copy;
			copy.components = original.components.Select(component =>
			{
				var clone = (Component)component.MemberwiseClone();
				clone.gameObject = copy;
				return (Component)(copies[component] = clone);
			}).ToList();
			copy.transform = (Transform)copies[original.transform];
			copy.transform.children = new List<Transform>();
			Engine.scene.Add(copy);
			foreach (var child in original.transform.children)
			{
				Copy(child.gameObject, copies).transform.parent = copy.transform;
			}
			return copy;
		}

		/// <summary>The object and its children leave the scene at the end of the frame in which t seconds have passed.</summary>
		public static void Destroy(GameObject obj, float t = 0f)
		{
			if (!Engine.doomed.TryGetValue(obj, out var due) || Time.time + t < due)
			{
				Engine.doomed[obj] = Time.time + t;
			}
		}
	}

	public class GameObject : Object
	{
		public string tag = "";
		public Transform transform;
		internal List<Component> components = new List<Component>();

		public GameObject(string name)
		{
			this.name = name;
			transform = AddComponent<Transform>();
		}

		public T AddComponent<T>() where T : Component, new()
		{
			var component = new T { gameObject = this };
			components.Add(component);
			return component;
		}

		public T GetComponent<T>() where T : Component => components.OfType<T>().FirstOrDefault();

		public static GameObject[] FindGameObjectsWithTag(string tag) => Engine.scene.Where(o => o.tag == tag).ToArray();
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform => gameObject.transform;
		public AudioSource audio => gameObject.GetComponent<AudioSource>();
	}

	public class MonoBehaviour : Component
	{
		internal bool started;

		/// <summary>Runs the routine to its first yield at once.</summary>
		public void StartCoroutine(IEnumerator routine) => Engine.Resume(this, routine);
	}

	public class Transform : Component
	{
		Transform parentTransform;
		internal List<Transform> children = new List<Transform>();
		Vector3 localPosition;
		public Vector3 localScale = new Vector3(1, 1, 1);
		public Quaternion rotation = Quaternion.identity;

		public Transform parent
		{
			get => parentTransform;
			set
			{
				parentTransform = value;
				value.children.Add(this);
			}
		}

		/// <summary>World position: a child keeps its offset from its parent.</summary>
		public Vector3 position
		{
			get => parent == null ? localPosition : parent.position + localPosition;
			set => localPosition = parent == null ? value : value - parent.position;
		}

		/// <summary>Moves in local space: along the object's own rotated axes.</summary>
		public void Translate(Vector3 translation) => position += rotation * translation;

		public void Rotate(Vector3 eulerAngles) => rotation *= Quaternion.Euler(eulerAngles.x, eulerAngles.y, eulerAngles.z);
	}

	/// <summary>A circle on the screen's plane; overlaps send OnTriggerEnter.</summary>
	public class Collider : Component
	{
		public float radius;
	}

	public class TrailRenderer : Component
	{
		public float startWidth;
	}
}
