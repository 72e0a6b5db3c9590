// Stand-in for Unity's value types, transforms, media components and static services (time,
// random numbers, saved preferences, input, application). Plain .NET, no rendering or sound:
// audio prints the clip it starts.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
	public class Transform : Component
	{
		internal Transform parentTransform;
		internal readonly List<Transform> children = new List<Transform>();
		public Vector3 localPosition;
		public Vector3 localScale = Vector3.one;
		public Vector3 localEulerAngles;

		public Vector3 position
		{
			// World position here is the parent's position plus the local one, ignoring the
			// parent's rotation and scale, which Unity applies.
			get => parentTransform == null ? localPosition : parentTransform.position + localPosition;
			set => localPosition = parentTransform == null ? value : value - parentTransform.position;
		}

		/// <summary>
		/// World and local angles are one value in this stub, unlike Unity, where eulerAngles
		/// includes the parents' rotation.
		/// </summary>
		public Vector3 eulerAngles { get => localEulerAngles; set => localEulerAngles = value; }
		public Transform parent { get => parentTransform; set => SetParent(value); }
		public int childCount => children.Count;
		public Transform GetChild(int index) => children[index];

		public void SetParent(Transform newParent) => SetParent(newParent, true);

		public void SetParent(Transform newParent, bool worldPositionStays)
		{
			Vector3 world = position;
			bool was = gameObject.activeInHierarchy;
			parentTransform?.children.Remove(this);
			parentTransform = newParent;
			newParent?.children.Add(this);
			if (worldPositionStays) position = world;
			Engine.activityChanged(gameObject, was);
		}
	}

	public class RectTransform : Transform { }

	public struct Vector3
	{
		public float x, y, z;
		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public static Vector3 zero => new Vector3(0, 0, 0);
		public static Vector3 one => new Vector3(1, 1, 1);
		public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
		public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
		public static Vector3 operator *(Vector3 a, float f) => new Vector3(a.x * f, a.y * f, a.z * f);
		public static Vector3 Lerp(Vector3 a, Vector3 b, float t) => a + (b - a) * t;
		public override string ToString() => "(" + x + ", " + y + ", " + z + ")";
	}

	public struct Quaternion
	{
		public static Quaternion identity => new Quaternion();
	}

	public struct Color
	{
		public float r, g, b, a;
		public Color(float r, float g, float b, float a = 1) { this.r = r; this.g = g; this.b = b; this.a = a; }
		public static Color white => new Color(1, 1, 1);
		public static Color black => new Color(0, 0, 0);
		public static Color blue => new Color(0, 0, 1);
	}

	public class Sprite : Object { }

	public class AudioClip : Object { }

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public bool isPlaying { get; private set; }

		public void Play()
		{
			if (clip == null) return;
			isPlaying = true;
			Engine.print("audio: play " + clip.name);
		}

		public void PlayOneShot(AudioClip shot, float volumeScale = 1)
		{
			// volumeScale is ignored here, while Unity scales the clip's volume by it.
			Engine.print("audio: " + shot.name);
		}

		public void Stop()
		{
			if (isPlaying && clip != null) Engine.print("audio: stop " + clip.name);
			isPlaying = false;
		}
	}

	public class Animation : Behaviour
	{
		/// <summary>
		/// These methods do nothing in this stub, so no clip plays, unlike Unity's Animation.
		/// </summary>
		public void Play() { }
		public void Stop() { }
	}

	public class Animator : Behaviour
	{
		readonly Dictionary<string, int> values = new Dictionary<string, int>();
		public void SetInteger(string parameter, int value) => values[parameter] = value;
	}

	public class ParticleSystem : Component
	{
		/// <summary>
		/// Play does nothing here, unlike Unity, which starts emitting particles.
		/// </summary>
		public void Play() { }
	}

	public static class Time
	{
		public static float timeScale = 1;
		public static float deltaTime;
		public static float time;
	}

	public static class Random
	{
		static System.Random source = new System.Random();
		public static void InitState(int seed) => source = new System.Random(seed);
		public static int Range(int min, int max) => max <= min ? min : source.Next(min, max);
		public static float Range(float min, float max) => min + (max - min) * (float)source.NextDouble();
	}

	/// <summary>Saved preferences, kept in memory; Save writes them to <see cref="file"/> when the
	/// start program names one, and load reads them back.</summary>
	public static class PlayerPrefs
	{
		public static string file;
		static readonly SortedDictionary<string, int> values = new SortedDictionary<string, int>();

		public static int GetInt(string key, int defaultValue = 0) => values.TryGetValue(key, out int v) ? v : defaultValue;
		public static void SetInt(string key, int value) => values[key] = value;
		public static void DeleteAll() => values.Clear();
		public static IEnumerable<KeyValuePair<string, int>> all() => values;

		public static void Save()
		{
			if (file == null) return;
			List<string> lines = new List<string>();
			foreach (KeyValuePair<string, int> pair in values) lines.Add(pair.Key + "=" + pair.Value);
			File.WriteAllLines(file, lines);
		}

		public static void load(string path)
		{
			file = path;
			if (!File.Exists(path)) return;
			foreach (string line in File.ReadAllLines(path))
			{
				int split = line.LastIndexOf('=');
				if (split > 0) values[line.Substring(0, split)] = int.Parse(line.Substring(split + 1));
			}
		}
	}

	public static class Application
	{
		public static void LoadLevel(int index) => Engine.requestLoad(index);
		public static AsyncOperation LoadLevelAsync(int index) => Engine.requestLoadAsync(index);
		public static void OpenURL(string url) => Engine.print("open url: " + url);

		public static void Quit()
		{
			Engine.print("application quit");
			Engine.quitRequested = true;
		}
	}

	public enum KeyCode { Escape }

	public static class Input
	{
		static readonly HashSet<KeyCode> held = new HashSet<KeyCode>();
		/// <summary>Holds a key down for the next frame only, as a quick tap would.</summary>
		public static void hold(KeyCode key) => held.Add(key);
		public static bool GetKey(KeyCode key) => held.Contains(key);
		public static bool GetKeyDown(KeyCode key) => held.Contains(key);
		internal static void endFrame() => held.Clear();
	}

	public static class Debug
	{
		public static void Log(object message) => Engine.print(message?.ToString());
	}

	[AttributeUsage(AttributeTargets.Field, AllowMultiple = true)]
	public class HeaderAttribute : Attribute
	{
		public HeaderAttribute(string header) { }
	}
}

namespace UnityEngine.SceneManagement
{
	public static class SceneManager { }
}
