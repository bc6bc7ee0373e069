// Stand-in for the Unity engine, not Unity's own code: the members that src/ and the example call,
// written from those callers. Engine, at the end, does the engine's own part around the scripts.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

#pragma warning disable 660, 661

namespace UnityEngine
{
	/// <summary>
	/// Base of all that a scene holds; as in Unity, a destroyed object equals null.
	/// </summary>
	public class Object
	{
		public string name;
		internal bool destroyed;

		public static bool operator ==(Object a, Object b)
		{
			return ReferenceEquals(a, b) || Dead(a) && Dead(b);
		}

		public static bool operator !=(Object a, Object b)
		{
			return !(a == b);
		}

		static bool Dead(Object o)
		{
			return ReferenceEquals(o, null) || o.destroyed;
		}

		/// <summary>
		/// Takes effect at the end of the frame.
		/// </summary>
		public static void Destroy(Object obj)
		{
			Engine.doomed.Add((GameObject)obj);
		}

		public static void DontDestroyOnLoad(Object target)
		{
			((GameObject)target).dontDestroy = true;
		}

		/// <summary>
		/// Clones a GameObject with its components and their field values; an active clone wakes at once.
		/// </summary>
		public static T Instantiate<T>(T original) where T : Object
		{
			GameObject source = original as GameObject;
			GameObject clone = new GameObject(source.name + "(Clone)");
			clone.tag = source.tag;
			clone.active = source.active;
			clone.components.Clear();
			foreach (Component c in source.components)
			{
				Component copy = (Component)c.MemberwiseClone();
				copy.gameObject = clone;
				clone.components.Add(copy);
				if (copy is MonoBehaviour b)
				{
					b.awoken = b.started = false;
				}
			}
			clone.transform = clone.GetComponent<Transform>();
			Engine.Wake(clone);
			return clone as T;
		}

		public static T[] FindObjectsOfType<T>(bool includeInactive = false) where T : Component
		{
			List<T> found = new List<T>();
			foreach (GameObject go in Engine.objects)
			{
				T c = go.GetComponent<T>();
				if (c != null && (go.active || includeInactive))
				{
					found.Add(c);
				}
			}
			return found.ToArray();
		}
	}

	public class GameObject : Object
	{
		public string tag = "Untagged";
		public Transform transform;
		internal bool active = true;
		internal bool dontDestroy;
		internal List<Component> components = new List<Component>();

		public GameObject(string name)
		{
			this.name = name;
			transform = AddComponent<Transform>();
			Engine.objects.Add(this);
		}

		public bool activeSelf
		{
			get { return active; }
		}

		/// <summary>
		/// An object activated for the first time is awakened then.
		/// </summary>
		public void SetActive(bool value)
		{
			active = value;
			Engine.Wake(this);
		}

		public T AddComponent<T>() where T : Component, new()
		{
			T component = new T();
			component.gameObject = this;
			components.Add(component);
			Engine.Wake(this);
			return component;
		}

		public T GetComponent<T>() where T : Component
		{
			return components.Find(c => c is T) as T;
		}

		public static GameObject FindGameObjectWithTag(string tag)
		{
			return Engine.objects.Find(go => go.active && go.tag == tag);
		}
	}

	public class Component : Object
	{
		public GameObject gameObject;

		public Transform transform
		{
			get { return gameObject.transform; }
		}

		public T GetComponent<T>() where T : Component
		{
			return gameObject.GetComponent<T>();
		}
	}

	public class Transform : Component
	{
		public Vector3 position;
	}

	public class MonoBehaviour : Component
	{
		internal bool awoken;
		internal bool started;

		/// <summary>
		/// Runs the routine at once up to its first yield.
		/// </summary>
		public void StartCoroutine(IEnumerator routine)
		{
			Engine.Resume(new Engine.Routine { owner = this, body = routine });
		}
	}

	public class WaitForSeconds
	{
		internal float seconds;

		public WaitForSeconds(float seconds)
		{
			this.seconds = seconds;
		}
	}

	/// <summary>
	/// The stand-in's own part, not Unity's API: it loads the scenes that its caller builds, runs the
	/// frames at a fixed step and starts afresh.
	/// </summary>
	public static class Engine
	{
		internal class Routine
		{
			public MonoBehaviour owner;
			public IEnumerator body;
			public float resumeAt;
			public int frame;
		}

		internal static List<GameObject> objects = new List<GameObject>();
		internal static List<GameObject> doomed = new List<GameObject>();
		static List<Routine> routines = new List<Routine>();
		static bool building;
		internal static int frame;

		/// <summary>
		/// Destroys every object not given to DontDestroyOnLoad; build then makes the scene and sets its
		/// inspector values, and its active objects are awakened together.
		/// </summary>
		public static void LoadScene(Action build)
		{
			doomed.AddRange(objects.FindAll(go => !go.dontDestroy));
			Flush();
			building = true;
			build();
			building = false;
			foreach (GameObject go in objects.ToArray())
			{
				Wake(go);
			}
			Flush();
		}

		/// <summary>
		/// One frame: each new script's Start, then Update, the coroutines that are due, LateUpdate, and
		/// last the objects destroyed in it go.
		/// </summary>
		public static void Frame()
		{
			frame++;
			List<MonoBehaviour> live = new List<MonoBehaviour>();
			foreach (GameObject go in objects.FindAll(go => go.active))
			{
				foreach (Component c in go.components)
				{
					if (c is MonoBehaviour b && b.awoken)
					{
						live.Add(b);
					}
				}
			}
			foreach (MonoBehaviour b in live.FindAll(b => !b.started))
			{
				b.started = true;
				Call(b, "Start");
			}
			Call(live, "Update");
			foreach (Routine r in routines.ToArray())
			{
				if (r.owner.gameObject.active && r.frame < frame && Time.time >= r.resumeAt)
				{
					Resume(r);
				}
			}
			Call(live, "LateUpdate");
			Flush();
		}

		/// <summary>
		/// Starts afresh, as on a new device: no objects, saved data, input or sign-in, time at zero and
		/// the network reachable.
		/// </summary>
		public static void Reset()
		{
			doomed.AddRange(objects);
			Flush();
			frame = 0;
			PlayerPrefs.DeleteAll();
			Input.axes.Clear();
			Application.internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
			Social.Reset();
		}

		internal static void Wake(GameObject go)
		{
			if (building || !go.active)
			{
				return;
			}
			foreach (Component c in go.components.ToArray())
			{
				if (c is MonoBehaviour b && !b.awoken)
				{
					b.awoken = true;
					Call(b, "Awake");
				}
			}
		}

		internal static void Resume(Routine r)
		{
			routines.Remove(r);
			if (r.body.MoveNext())
			{
				WaitForSeconds wait = r.body.Current as WaitForSeconds;
				r.resumeAt = Time.time + (wait == null ? 0 : wait.seconds);
				r.frame = frame;
				routines.Add(r);
			}
		}

		static void Flush()
		{
			foreach (GameObject go in doomed)
			{
				go.destroyed = true;
				go.components.ForEach(c => c.destroyed = true);
				objects.Remove(go);
			}
			doomed.Clear();
			routines.RemoveAll(r => r.owner.destroyed);
		}

		static void Call(List<MonoBehaviour> live, string method)
		{
			foreach (MonoBehaviour b in live)
			{
				if (b.gameObject.active)
				{
					Call(b, method);
				}
			}
		}

		static void Call(MonoBehaviour b, string method)
		{
			MethodInfo m = b.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (m != null)
			{
				m.Invoke(b, BindingFlags.DoNotWrapExceptions, null, null, null);
			}
		}
	}
}
