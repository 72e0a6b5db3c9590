// Stand-in for the Unity engine's object model and player loop (not Unity itself): objects,
// components, the MonoBehaviour messages, coroutines, scene loading and the frame loop, run in
// plain .NET so the game's scripts execute frame by frame.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		internal bool destroyed;
		public string name { get; set; }

		static bool dead(Object o) => o is null || o.destroyed;
		public static bool operator ==(Object a, Object b) => dead(a) || dead(b) ? dead(a) && dead(b) : ReferenceEquals(a, b);
		public static bool operator !=(Object a, Object b) => !(a == b);
		public override bool Equals(object other) => other is Object o ? this == o : other is null && destroyed;
		public override int GetHashCode() => base.GetHashCode();
		public override string ToString() => name;

		internal Object shallowCopy() => (Object)MemberwiseClone();

		public static void Destroy(Object target)
		{
			if (!dead(target)) Engine.destroyLater(target);
		}

		public static void DontDestroyOnLoad(Object target)
		{
			GameObject root = target is Component c ? c.gameObject : (GameObject)target;
			while (root.transform.parent != null) root = root.transform.parent.gameObject;
			root.keepOnLoad = true;
		}

		public static T Instantiate<T>(T original) where T : Object
		{
			GameObject source = original is Component c ? c.gameObject : original as GameObject;
			return Engine.instantiate(original, source.transform.position, null, false);
		}

		public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
		{
			// The rotation argument is ignored in this stub, unlike Unity, which gives the copy
			// that rotation.
			return Engine.instantiate(original, position, null, false);
		}

		public static T Instantiate<T>(T original, Transform parent) where T : Object
		{
			return Engine.instantiate(original, Vector3.zero, parent, true);
		}
	}

	public sealed class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		internal bool selfActive = true;
		internal bool keepOnLoad;
		public Transform transform { get; }

		public GameObject(string name = "GameObject")
		{
			this.name = name;
			// Every object gets a RectTransform in this stub, while Unity gives a plain Transform
			// to objects that are not UI elements.
			transform = new RectTransform();
			transform.attach(this);
			Engine.register(this);
		}

		public GameObject gameObject => this;
		public bool activeSelf => selfActive;
		public bool activeInHierarchy => selfActive && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

		public void SetActive(bool value)
		{
			if (value == selfActive) return;
			bool was = activeInHierarchy;
			selfActive = value;
			Engine.activityChanged(this, was);
		}

		public T AddComponent<T>() where T : Component
		{
			T added = (T)Activator.CreateInstance(typeof(T));
			added.name = name;
			added.attach(this);
			if (!Engine.building && activeInHierarchy && added is MonoBehaviour behaviour) Engine.wake(behaviour);
			return added;
		}

		public T GetComponent<T>()
		{
			foreach (Component c in components) if (c is T found && !c.destroyed) return found;
			return default;
		}

		public T[] GetComponents<T>()
		{
			List<T> found = new List<T>();
			foreach (Component c in components) if (c is T t && !c.destroyed) found.Add(t);
			return found.ToArray();
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; private set; }
		public Transform transform => gameObject.transform;

		internal void attach(GameObject owner)
		{
			gameObject = owner;
			owner.components.Add(this);
		}

		public T GetComponent<T>() => gameObject.GetComponent<T>();
	}

	public class Behaviour : Component
	{
		bool isEnabled = true;
		public bool enabled
		{
			get => isEnabled;
			set
			{
				if (isEnabled == value) return;
				// Turning a behaviour off sends no OnDisable in this stub, unlike Unity, which
				// calls it.
				isEnabled = value;
				if (value && this is MonoBehaviour b && gameObject.activeInHierarchy) Engine.wake(b);
			}
		}
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awoken, started;

		public Coroutine StartCoroutine(IEnumerator routine)
		{
			// The stub starts the coroutine even on an inactive object, unlike Unity, which
			// refuses and logs an error.
			Coroutine started = new Coroutine { owner = this, routine = routine };
			Engine.coroutines.Add(started);
			Engine.step(started);
			return started;
		}

		public void StopCoroutine(Coroutine routine)
		{
			if (routine != null) routine.done = true;
		}
	}

	public class YieldInstruction { }

	public sealed class Coroutine : YieldInstruction
	{
		internal MonoBehaviour owner;
		internal IEnumerator routine;
		internal bool done;
		internal float resumeAt;
		internal int steppedFrame;
		internal Coroutine waitingFor;
	}

	public sealed class WaitForSeconds : YieldInstruction
	{
		internal readonly float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public class AsyncOperation : YieldInstruction
	{
		internal int scene;
		public bool isDone { get; internal set; }
		public float progress { get; internal set; }
	}

	/// <summary>
	/// The player loop of the stand-in: the start program sets sceneBuilder, loads scene 0 and
	/// runs frames; tests call reset first.
	/// </summary>
	public static class Engine
	{
		public const float frameLength = 1f / 30f;
		public static Action<int> sceneBuilder;
		public static TextWriter output = Console.Out;
		public static bool quitRequested;
		public static int frameCount;
		internal static bool building;
		internal static readonly List<GameObject> live = new List<GameObject>();
		internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
		static readonly List<Object> toDestroy = new List<Object>();
		static readonly Dictionary<(Type, string), MethodInfo> messages = new Dictionary<(Type, string), MethodInfo>();
		static AsyncOperation loading;
		static int pendingScene = -1;

		public static void print(string line) => output.WriteLine(line);

		public static IEnumerable<GameObject> objects() => live.ToArray();

		public static void reset()
		{
			foreach (GameObject o in live.ToArray()) destroyNow(o);
			live.Clear();
			coroutines.Clear();
			toDestroy.Clear();
			LeanTween.tweens.Clear();
			PlayerPrefs.DeleteAll();
			Time.timeScale = 1;
			Time.time = 0;
			quitRequested = false;
			loading = null;
			pendingScene = -1;
		}

		internal static void register(GameObject created) => live.Add(created);

		public static void loadScene(int index)
		{
			foreach (GameObject o in live.ToArray())
			{
				if (o.transform.parent == null && !o.keepOnLoad) destroyNow(o);
			}
			int first = live.Count;
			building = true;
			try { sceneBuilder(index); }
			finally { building = false; }
			foreach (GameObject o in live.GetRange(first, live.Count - first).ToArray())
			{
				if (o.transform.parent == null && o.activeInHierarchy) activityChanged(o, false);
			}
		}

		/// <summary>Runs one frame: the input callback (a tap) first, then Start, Update,
		/// coroutines, tweens, destruction and any scene load that was asked for.</summary>
		public static void frame(Action input = null)
		{
			frameCount++;
			// Each frame here lasts a fixed 1/30 second times timeScale, while Unity measures the
			// real time between frames.
			Time.deltaTime = frameLength * Time.timeScale;
			Time.time += Time.deltaTime;
			if (input != null) guard(input);
			List<MonoBehaviour> running = new List<MonoBehaviour>();
			foreach (GameObject o in live.ToArray())
			{
				if (!o.destroyed && o.activeInHierarchy)
				{
					foreach (Component c in o.components.ToArray()) if (c is MonoBehaviour b && b.enabled && !b.destroyed) running.Add(b);
				}
			}
			foreach (MonoBehaviour b in running)
			{
				if (!b.started && !b.destroyed) { b.started = true; send(b, "Start"); }
			}
			foreach (MonoBehaviour b in running)
			{
				if (!b.destroyed && b.enabled && b.gameObject.activeInHierarchy) send(b, "Update");
			}
			foreach (Coroutine c in coroutines.ToArray())
			{
				if (c.done || c.steppedFrame == frameCount) continue;
				if (c.waitingFor != null && !c.waitingFor.done) continue;
				if (Time.time + 0.0001f < c.resumeAt) continue;
				step(c);
			}
			coroutines.RemoveAll(c => c.done);
			LeanTween.update(Time.deltaTime);
			flushDestroyed();
			Input.endFrame();
			if (loading != null)
			{
				loading.progress = Math.Min(0.9f, loading.progress + 0.3f);
				// The load reports done with progress still at 0.9 in this stub, unlike Unity,
				// where a finished load reports 1.
				if (loading.progress >= 0.9f) { pendingScene = loading.scene; loading.isDone = true; loading = null; }
			}
			if (pendingScene >= 0)
			{
				int scene = pendingScene;
				pendingScene = -1;
				loadScene(scene);
			}
		}

		public static void run(float seconds)
		{
			for (int i = (int)Math.Round(seconds / frameLength); i > 0 && !quitRequested; i--) frame();
		}

		internal static void requestLoad(int index) => pendingScene = index;

		internal static AsyncOperation requestLoadAsync(int index) => loading = new AsyncOperation { scene = index };

		internal static void guard(Action call)
		{
			try { call(); }
			catch (Exception e)
			{
				while (e is TargetInvocationException && e.InnerException != null) e = e.InnerException;
				print("Exception: " + e.GetType().Name + ": " + e.Message + " " + e.StackTrace?.Split('\n')[0].Trim());
			}
		}

		static void send(MonoBehaviour target, string message)
		{
			Type type = target.GetType();
			if (!messages.TryGetValue((type, message), out MethodInfo method))
			{
				for (Type t = type; method == null && t != typeof(MonoBehaviour); t = t.BaseType)
				{
					method = t.GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null);
				}
				messages[(type, message)] = method;
			}
			if (method != null) guard(() => method.Invoke(target, null));
		}

		internal static void wake(MonoBehaviour b)
		{
			if (!b.awoken) { b.awoken = true; send(b, "Awake"); }
			if (b.enabled && !b.destroyed && b.gameObject.activeInHierarchy) send(b, "OnEnable");
		}

		static void subtree(GameObject root, List<GameObject> into, bool activeOnly)
		{
			into.Add(root);
			for (int i = 0; i < root.transform.childCount; i++)
			{
				GameObject child = root.transform.GetChild(i).gameObject;
				if (!activeOnly || child.selfActive) subtree(child, into, activeOnly);
			}
		}

		internal static void activityChanged(GameObject o, bool wasActive)
		{
			bool now = o.activeInHierarchy;
			if (now == wasActive || building) return;
			List<GameObject> affected = new List<GameObject>();
			subtree(o, affected, true);
			foreach (GameObject a in affected)
			{
				foreach (Component c in a.components.ToArray())
				{
					if (!(c is MonoBehaviour b)) continue;
					// Deactivation sends no OnDisable in this stub, unlike Unity; it only ends the
					// behaviours' coroutines, as Unity also does.
					if (now) wake(b);
					else foreach (Coroutine r in coroutines) if (r.owner == b) r.done = true;
				}
			}
		}

		internal static void step(Coroutine c)
		{
			c.steppedFrame = frameCount;
			c.waitingFor = null;
			bool more = false;
			guard(() => more = c.routine.MoveNext());
			if (!more) { c.done = true; return; }
			object current = c.routine.Current;
			if (current is WaitForSeconds wait) c.resumeAt = Time.time + wait.seconds;
			else if (current is Coroutine inner) c.waitingFor = inner;
			else if (current is IEnumerator nested) c.waitingFor = c.owner.StartCoroutine(nested);
		}

		internal static void destroyLater(Object target)
		{
			if (!toDestroy.Contains(target)) toDestroy.Add(target);
		}

		static void flushDestroyed()
		{
			while (toDestroy.Count > 0)
			{
				Object target = toDestroy[0];
				toDestroy.RemoveAt(0);
				if (target.destroyed) continue;
				if (target is GameObject o) destroyNow(o);
				else if (target is Component c)
				{
					c.destroyed = true;
					c.gameObject.components.Remove(c);
					if (c is MonoBehaviour b && b.awoken) send(b, "OnDestroy");
				}
			}
		}

		static void destroyNow(GameObject root)
		{
			List<GameObject> all = new List<GameObject>();
			subtree(root, all, false);
			foreach (GameObject o in all)
			{
				if (o.destroyed) continue;
				foreach (Component c in o.components.ToArray())
				{
					if (c is MonoBehaviour b && b.awoken) send(b, "OnDestroy");
					c.destroyed = true;
				}
				o.destroyed = true;
				live.Remove(o);
			}
			if (root.transform.parent != null) root.transform.parent.children.Remove(root.transform);
			coroutines.RemoveAll(r => r.owner.destroyed);
			LeanTween.tweens.RemoveAll(t => t.target is object && t.target.destroyed);
		}

		internal static T instantiate<T>(T original, Vector3 position, Transform parent, bool keepLocal) where T : Object
		{
			GameObject source = original is Component oc ? oc.gameObject : original as GameObject;
			Dictionary<Object, Object> map = new Dictionary<Object, Object>(ReferenceEqualityComparer.Instance);
			List<Component> copies = new List<Component>();
			GameObject copy = copyTree(source, map, copies);
			copy.name = source.name + "(Clone)";
			if (parent != null) copy.transform.SetParent(parent, !keepLocal);
			if (!keepLocal) copy.transform.position = position;
			foreach (Component c in copies) remap(c, map);
			if (!building && copy.activeInHierarchy) activityChanged(copy, false);
			return (T)map[original];
		}

		static GameObject copyTree(GameObject source, Dictionary<Object, Object> map, List<Component> copies)
		{
			GameObject copy = new GameObject(source.name) { selfActive = source.selfActive };
			map[source] = copy;
			map[source.transform] = copy.transform;
			copy.transform.localPosition = source.transform.localPosition;
			copy.transform.localScale = source.transform.localScale;
			copy.transform.localEulerAngles = source.transform.localEulerAngles;
			foreach (Component c in source.components)
			{
				if (c is Transform || c.destroyed) continue;
				// A shallow copy carries every field into the clone, private and unserialized ones
				// included, while Unity's Instantiate copies only serialized fields and leaves the
				// others at their defaults.
				Component clone = (Component)c.shallowCopy();
				if (clone is MonoBehaviour b) { b.awoken = false; b.started = false; }
				clone.attach(copy);
				map[c] = clone;
				copies.Add(clone);
			}
			for (int i = 0; i < source.transform.childCount; i++)
			{
				copyTree(source.transform.GetChild(i).gameObject, map, copies).transform.SetParent(copy.transform, false);
			}
			return copy;
		}

		static object remapValue(object value, Dictionary<Object, Object> map)
		{
			if (value is Object o) return map.TryGetValue(o, out Object mapped) ? mapped : o;
			if (value is Array array && !array.GetType().GetElementType().IsValueType)
			{
				Array copied = (Array)array.Clone();
				for (int i = 0; i < copied.Length; i++) copied.SetValue(remapValue(copied.GetValue(i), map), i);
				return copied;
			}
			if (value is IList list && value.GetType().IsGenericType)
			{
				IList copied = (IList)Activator.CreateInstance(value.GetType());
				foreach (object item in list) copied.Add(remapValue(item, map));
				return copied;
			}
			if (value is Events.UnityEvent) return Activator.CreateInstance(value.GetType());
			return value;
		}

		static void remap(Component c, Dictionary<Object, Object> map)
		{
			for (Type t = c.GetType(); t != typeof(MonoBehaviour) && t != typeof(Behaviour) && t != typeof(Component); t = t.BaseType)
			{
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					if (!f.FieldType.IsValueType) f.SetValue(c, remapValue(f.GetValue(c), map));
				}
			}
		}
	}
}
