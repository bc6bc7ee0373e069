// Stand-in for the Unity engine, not Unity's own code: the engine API that src/ and the example call,
// written from those callers. Sound and the services only log what they do.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public struct Vector3
	{
		public float x;
		public float y;
		public float z;

		public Vector3(float x, float y, float z)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static Vector3 zero
		{
			get { return new Vector3(0, 0, 0); }
		}

		public static Vector3 operator +(Vector3 a, Vector3 b)
		{
			return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
		}

		public static Vector3 operator *(Vector3 a, float d)
		{
			return new Vector3(a.x * d, a.y * d, a.z * d);
		}

		public override string ToString()
		{
			return "(" + x.ToString("F1") + ", " + y.ToString("F1") + ", " + z.ToString("F1") + ")";
		}
	}

	public struct Bounds
	{
		public Vector3 size;
	}

	public static class Mathf
	{
		public static int RoundToInt(float f)
		{
			return (int)Math.Round(f);
		}

		public static float Min(float a, float b)
		{
			return a < b ? a : b;
		}
	}

	public static class Random
	{
		static System.Random random = new System.Random();

		public static int Range(int min, int max)
		{
			return random.Next(min, max);
		}
	}

	public static class Debug
	{
		public static void Log(object message)
		{
			Console.WriteLine(message);
		}
	}

	public static class Time
	{
		/// <summary>
		/// A fixed step: 50 frames a second.
		/// </summary>
		public static float deltaTime
		{
			// This stub always returns 0.02, unlike Unity, where deltaTime changes with the real
			// length of each frame.
			get { return 0.02f; }
		}

		public static float time
		{
			get { return Engine.frame * deltaTime; }
		}
	}

	public static class Input
	{
		internal static Dictionary<string, float> axes = new Dictionary<string, float>();

		public static float GetAxis(string axisName)
		{
			float value;
			// In this stub an axis that was never set gives 0, whereas Unity throws for an axis
			// not defined in the Input Manager. A set value also applies at once here, without
			// Unity's smoothing.
			axes.TryGetValue(axisName, out value);
			return value;
		}

		/// <summary>
		/// The stand-in's own: the player's hand on the controls.
		/// </summary>
		public static void SetAxis(string axisName, float value)
		{
			axes[axisName] = value;
		}
	}

	public enum NetworkReachability
	{
		NotReachable,
		ReachableViaLocalAreaNetwork
	}

	public static class Application
	{
		/// <summary>
		/// The device's network, which the example and the tests set.
		/// </summary>
		public static NetworkReachability internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
	}

	/// <summary>
	/// The saved key-value store, kept in memory.
	/// </summary>
	public static class PlayerPrefs
	{
		static Dictionary<string, object> values = new Dictionary<string, object>();

		public static int GetInt(string key, int defaultValue)
		{
			return Get(key, defaultValue);
		}

		public static float GetFloat(string key, float defaultValue)
		{
			return Get(key, defaultValue);
		}

		public static string GetString(string key, string defaultValue)
		{
			return Get(key, defaultValue);
		}

		public static void SetInt(string key, int value)
		{
			values[key] = value;
		}

		public static void SetFloat(string key, float value)
		{
			values[key] = value;
		}

		public static void SetString(string key, string value)
		{
			values[key] = value;
		}

		public static void DeleteAll()
		{
			values.Clear();
		}

		static T Get<T>(string key, T defaultValue)
		{
			object value;
			return values.TryGetValue(key, out value) && value is T ? (T)value : defaultValue;
		}
	}

	public class HideInInspector : Attribute
	{
	}

	public class AudioClip : Object
	{
		public AudioClip(string name)
		{
			this.name = name;
		}
	}

	public class AudioSource : Component
	{
		public AudioClip clip;
		public float volume = 1;
		public float pitch = 1;
		public bool mute;
		public bool loop;
		public bool isPlaying;

		public void Play()
		{
			isPlaying = true;
			Debug.Log("AudioSource " + gameObject.name + ": plays " + (clip == null ? "nothing" : clip.name) + (mute ? ", muted" : ""));
		}

		public void Pause()
		{
			isPlaying = false;
			Debug.Log("AudioSource " + gameObject.name + ": paused");
		}

		public static void PlayClipAtPoint(AudioClip clip, Vector3 position)
		{
			Debug.Log("AudioSource: one-shot " + clip.name + " at " + position);
		}
	}

	public class Camera : Component
	{
		public static Camera main
		{
			get
			{
				GameObject go = GameObject.FindGameObjectWithTag("MainCamera");
				return go == null ? null : go.GetComponent<Camera>();
			}
		}
	}

	public class BoxCollider : Component
	{
		public Vector3 size;

		public Bounds bounds
		{
			// In this stub the size is the collider's own size, ignoring the transform, unlike
			// Unity, whose bounds are world-space and include scale and rotation.
			get { return new Bounds { size = size }; }
		}
	}

	/// <summary>
	/// The game service: signs the player in, keeps each leaderboard's best score and the unlocked
	/// achievements, and logs what is new.
	/// </summary>
	public static class Social
	{
		public static LocalUser localUser = new LocalUser();
		static Dictionary<string, long> best = new Dictionary<string, long>();
		static HashSet<string> unlocked = new HashSet<string>();

		public static void ReportScore(long score, string board, Action<bool> callback)
		{
			long old;
			if (!best.TryGetValue(board, out old) || score > old)
			{
				best[board] = score;
				Debug.Log("Social: new best " + score + " on " + board);
			}
			callback(true);
		}

		public static void ReportProgress(string achievementID, double progress, Action<bool> callback)
		{
			if (progress >= 100 && unlocked.Add(achievementID))
			{
				Debug.Log("Social: achievement " + achievementID + " unlocked");
			}
			callback(true);
		}

		internal static void Reset()
		{
			localUser = new LocalUser();
			best.Clear();
			unlocked.Clear();
		}
	}

	/// <summary>
	/// Stands for Unity's ILocalUser.
	/// </summary>
	public class LocalUser
	{
		public bool authenticated;

		public void Authenticate(Action<bool> callback)
		{
			authenticated = true;
			Debug.Log("Social: player signed in");
			callback(true);
		}
	}
}

namespace UnityEngine.Analytics
{
	public static class Analytics
	{
		public static void CustomEvent(string customEventName, IDictionary<string, object> eventData)
		{
			Debug.Log("Analytics: " + customEventName + " " + string.Join(", ", eventData));
		}
	}
}

namespace UnityEngine.UI
{
	public class Text : MonoBehaviour
	{
		public string text = "";
	}
}
