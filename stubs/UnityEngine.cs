// Stand-in for the Unity engine (UnityEngine and UnityEngine.UI), written for this project: only
// the objects, components and calls that the scripts and the console host use, and a small player
// loop (Engine) that runs them on a simulated clock. Unity itself can't run on these machines.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public struct Vector2
	{
		public float x, y;
		public Vector2(float x, float y) { this.x = x; this.y = y; }
	}

	public struct Vector3
	{
		public float x, y, z;
		public Vector3(float x, float y) : this(x, y, 0) { }
		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public static implicit operator Vector3(Vector2 v) => new Vector3(v.x, v.y);
		public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
		public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
		public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
		public static Vector3 Scale(Vector3 a, Vector3 b) => new Vector3(a.x * b.x, a.y * b.y, a.z * b.z);
		public float magnitude => (float)Math.Sqrt(x * x + y * y + z * z);
	}

	public struct Color
	{
		public float r, g, b, a;
		public Color(float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }
	}

	public class Object
	{
		// Keeps the object through scene loads.
		public static void DontDestroyOnLoad(Object target) => ((GameObject)target).kept = true;
	}

	public class GameObject : Object
	{
		public string name;
		public string tag = "Untagged";
		public readonly Transform transform;
		internal readonly List<Component> components = new List<Component>();
		internal bool kept, destroyed;
		bool active = true;

		public GameObject(string name)
		{
			this.name = name;
			transform = AddComponent<Transform>();
			Engine.objects.Add(this);
		}

		public bool activeSelf => active;
		public bool activeInHierarchy => active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

		public T GetComponent<T>() where T : class => components.OfType<T>().FirstOrDefault();
		public T[] GetComponents<T>() where T : class => components.OfType<T>().ToArray();

		public T AddComponent<T>() where T : Component, new()
		{
			var component = new T { gameObject = this };
			components.Add(component);
			return component;
		}

		public void SetActive(bool value)
		{
			if (active == value)
				return;
			bool was = activeInHierarchy;
			active = value;
			if (was != activeInHierarchy)
				Engine.Activated(this, !was);
		}

		// Calls the method on every MonoBehaviour of this object that has it; an inactive object gets nothing.
		public void SendMessage(string methodName, object value = null)
		{
			if (!activeInHierarchy)
				return;
			bool received = false;
			foreach (var behaviour in components.OfType<MonoBehaviour>().ToList())
				received |= Engine.Call(behaviour, methodName, value);
			if (!received)
				Debug.Log("SendMessage " + methodName + " has no receiver!");
		}

		public static GameObject Find(string name) => Engine.objects.FirstOrDefault(o => o.name == name && o.activeInHierarchy);

		internal IEnumerable<GameObject> Subtree() => new[] { this }.Concat(transform.children.SelectMany(c => c.gameObject.Subtree()));
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform => gameObject.transform;
		public string tag => gameObject.tag;
		public T GetComponent<T>() where T : class => gameObject.GetComponent<T>();
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awoken, started;

		public void StartCoroutine(string methodName) => Engine.Call(this, methodName, null, methodName);

		public void StopCoroutine(string methodName) => Engine.routines.ForEach(r => r.done |= r.owner == this && r.name == methodName);
	}

	public class Transform : Component
	{
		Transform parentTransform;
		internal readonly List<Transform> children = new List<Transform>();
		public Vector3 localPosition;
		public Vector3 localScale = new Vector3(1, 1, 1);
		public Vector3 eulerAngles;

		// Setting the parent keeps the world position.
		public Transform parent
		{
			get => parentTransform;
			set
			{
				var world = position;
				parentTransform?.children.Remove(this);
				parentTransform = value;
				value?.children.Add(this);
				position = world;
			}
		}

		Vector3 lossyScale => parent == null ? localScale : Vector3.Scale(parent.lossyScale, localScale);

		// The parent's world position plus the parent's scale times the local position; rotation is not composed.
		public Vector3 position
		{
			get => parent == null ? localPosition : parent.position + Vector3.Scale(parent.lossyScale, localPosition);
			set
			{
				if (parent == null)
				{
					localPosition = value;
					return;
				}
				Vector3 scale = parent.lossyScale, offset = value - parent.position;
				localPosition = new Vector3(Divide(offset.x, scale.x), Divide(offset.y, scale.y), Divide(offset.z, scale.z));
			}
		}

		static float Divide(float offset, float scale) => scale == 0 ? 0 : offset / scale;

		public int childCount => children.Count;
		public Transform GetChild(int index) => children[index];
	}

	// Colliders and renderers are switched with enabled like behaviours.
	public class Collider : Behaviour { }
	public class BoxCollider : Collider { }
	public class SpriteRenderer : Behaviour { }
	public class Animator : Behaviour { }

	// There are no clips: a source plays until it is stopped.
	public class AudioSource : Behaviour
	{
		public bool isPlaying { get; private set; }
		public void Play() => isPlaying = true;
		public void Stop() => isPlaying = false;
	}

	public class ParticleSystem : Component
	{
		public bool isPlaying { get; private set; }
		public void Play() => isPlaying = true;
		public void Stop() => isPlaying = false;
	}

	public class WaitForSeconds
	{
		internal readonly float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public class Application
	{
		public static int loadedLevel => Engine.loadedLevel;

		// Names match case-insensitively; the load happens at the start of the next frame.
		public static void LoadLevel(string name) => LoadLevel(Array.FindIndex(Engine.scenes, s => string.Equals(s, name, StringComparison.OrdinalIgnoreCase)));

		public static void LoadLevel(int index)
		{
			if (index < 0 || index >= Engine.scenes.Length)
				Debug.Log("Level " + index + " couldn't be loaded because it has not been added to the build settings.");
			else
				Engine.pending = index;
		}

		public static void OpenURL(string url) => Engine.Out.WriteLine("open url \"" + url + "\"");
	}

	// Kept in memory for the run.
	public class PlayerPrefs
	{
		internal static readonly Dictionary<string, int> values = new Dictionary<string, int>();
		public static int GetInt(string key) => values.TryGetValue(key, out int value) ? value : 0;
		public static void SetInt(string key, int value) => values[key] = value;
	}

	public class Debug
	{
		public static void Log(object message) => Engine.Out.WriteLine(message);
	}

	/// <summary>
	/// The player loop: scene loading, the life-cycle calls, coroutines and tweens, on a clock that
	/// moves only when the host runs frames, so every run repeats exactly.
	/// </summary>
	public static class Engine
	{
		internal const double frameTime = 0.02;
		public static TextWriter Out = Console.Out;
		internal static double time { get; private set; }
		internal static string[] scenes = new string[0];
		internal static int loadedLevel, pending = -1;
		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<Routine> routines = new List<Routine>();
		internal static readonly List<Tween> tweens = new List<Tween>();
		static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
		static Action<int> build;
		static bool building;
		static int frameCount;

		internal class Routine
		{
			public MonoBehaviour owner;
			public string name;
			public IEnumerator body;
			public double due;
			public bool done;
		}

		// A tween sets a value from its progress (0 to 1) and ends on its target; pingPong goes back
		// and forth until stopped. A new tween of the same kind on an object replaces the running one.
		internal class Tween
		{
			public GameObject go;
			public string kind;
			public double start;
			public float delay, duration = 1;
			public bool pingPong;
			public Action begin;
			public Action<float> apply;
		}

		public static IEnumerable<GameObject> Objects => objects;

		// Starts a new run: clears every object, routine, tween and saved value, and loads scene 0 on the first frame.
		public static void Start(string[] sceneNames, Action<int> buildScene)
		{
			objects.Clear();
			routines.Clear();
			tweens.Clear();
			PlayerPrefs.values.Clear();
			scenes = sceneNames;
			build = buildScene;
			frameCount = 0;
			time = 0;
			loadedLevel = 0;
			pending = 0;
		}

		public static void Run(double seconds)
		{
			for (int n = (int)Math.Round(seconds / frameTime); n > 0; n--)
				Frame();
		}

		public static void Frame()
		{
			time = ++frameCount * frameTime;
			if (pending >= 0)
				Load();
			foreach (var behaviour in Behaviours())
				if (!behaviour.started && Live(behaviour))
				{
					behaviour.started = true;
					Call(behaviour, "Start");
				}
			foreach (var behaviour in Behaviours())
				if (Live(behaviour))
					Call(behaviour, "Update");
			foreach (var tween in tweens.ToList())
				if (tweens.Contains(tween) && tween.go.activeInHierarchy && !Advance(tween))
					tweens.Remove(tween);
			foreach (var routine in routines.ToList())
				if (!routine.done && time >= routine.due - 1e-5)
					Step(routine);
			routines.RemoveAll(r => r.done);
		}

		// Trigger contact: each side's behaviours get OnTriggerEnter with the other's collider.
		public static bool Touch(GameObject a, GameObject b)
		{
			Collider first = a?.GetComponent<Collider>(), second = b?.GetComponent<Collider>();
			if (first == null || second == null || !first.enabled || !second.enabled || !a.activeInHierarchy || !b.activeInHierarchy)
				return false;
			foreach (var behaviour in a.components.OfType<MonoBehaviour>().ToList())
				Call(behaviour, "OnTriggerEnter", second);
			foreach (var behaviour in b.components.OfType<MonoBehaviour>().ToList())
				Call(behaviour, "OnTriggerEnter", first);
			return true;
		}

		static void Load()
		{
			int index = pending;
			pending = -1;
			foreach (var gone in objects.Where(o => !o.kept).ToList())
			{
				gone.destroyed = true;
				objects.Remove(gone);
			}
			routines.ForEach(r => r.done |= r.owner.gameObject.destroyed);
			tweens.RemoveAll(t => t.go.destroyed);
			building = true;
			build(index);
			building = false;
			loadedLevel = index;
			Out.WriteLine("loaded " + scenes[index]);
			foreach (var go in objects.Where(o => o.activeInHierarchy).ToList())
				Wake(go);
		}

		static List<MonoBehaviour> Behaviours() => objects.SelectMany(o => o.components.OfType<MonoBehaviour>()).ToList();

		static bool Live(MonoBehaviour behaviour) => behaviour.enabled && behaviour.gameObject.activeInHierarchy;

		static void Wake(GameObject go)
		{
			foreach (var behaviour in go.components.OfType<MonoBehaviour>().ToList())
			{
				if (!behaviour.awoken)
				{
					behaviour.awoken = true;
					Call(behaviour, "Awake");
				}
				if (behaviour.enabled)
					Call(behaviour, "OnEnable");
			}
		}

		// Activating wakes the objects that come alive; deactivating ends their coroutines.
		internal static void Activated(GameObject go, bool on)
		{
			foreach (var o in go.Subtree().ToList())
				if (!on)
					routines.ForEach(r => r.done |= r.owner.gameObject == o);
				else if (!building && o.activeInHierarchy)
					Wake(o);
		}

		// Calls a method of any access that takes no parameter or one; one that returns IEnumerator
		// runs as a coroutine. Returns whether the behaviour has the method.
		internal static bool Call(MonoBehaviour behaviour, string name, object value = null, string routineName = null)
		{
			var key = (behaviour.GetType(), name);
			if (!methods.TryGetValue(key, out var method))
				methods[key] = method = behaviour.GetType().GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
					.FirstOrDefault(m => m.Name == name && m.GetParameters().Length <= 1);
			if (method == null)
				return false;
			try
			{
				var result = method.Invoke(behaviour, method.GetParameters().Length == 0 ? null : new[] { value });
				if (result is IEnumerator body)
				{
					var routine = new Routine { owner = behaviour, name = routineName, body = body };
					routines.Add(routine);
					Step(routine);
				}
			}
			catch (Exception e)
			{
				Report(e);
			}
			return true;
		}

		static void Step(Routine routine)
		{
			try
			{
				if (!routine.body.MoveNext())
					routine.done = true;
				else
					routine.due = time + ((routine.body.Current as WaitForSeconds)?.seconds ?? 0);
			}
			catch (Exception e)
			{
				routine.done = true;
				Report(e);
			}
		}

		// A script's exception is printed and the game goes on.
		static void Report(Exception e)
		{
			if (e is TargetInvocationException && e.InnerException != null)
				e = e.InnerException;
			Out.WriteLine("exception: " + e.GetType().Name + ": " + e.Message);
		}

		internal static void Add(Tween tween)
		{
			tween.start = time;
			if (tween.kind != null)
				tweens.RemoveAll(t => t.go == tween.go && t.kind == tween.kind);
			tweens.Add(tween);
		}

		// Returns false once the tween is over.
		static bool Advance(Tween tween)
		{
			double elapsed = time - tween.start - tween.delay;
			if (elapsed < 0)
				return true;
			if (tween.begin != null)
			{
				tween.begin();
				tween.begin = null;
			}
			double progress = tween.duration <= 0 ? 1 : elapsed / tween.duration;
			if (tween.pingPong)
			{
				int leg = (int)Math.Floor(progress);
				progress -= leg;
				tween.apply((float)(leg % 2 == 0 ? progress : 1 - progress));
				return true;
			}
			if (progress < 1 - 1e-5)
			{
				tween.apply((float)progress);
				return true;
			}
			tween.apply(1);
			return false;
		}
	}
}

namespace UnityEngine.UI
{
	public class Image : Behaviour
	{
		public Color color = new Color(1, 1, 1, 1);
		// The alpha the overlay is shown with, which CrossFadeAlpha moves.
		public float shownAlpha { get; private set; } = 1;

		public void CrossFadeAlpha(float alpha, float duration, bool ignoreTimeScale)
		{
			float from = shownAlpha;
			Engine.Add(new Engine.Tween { go = gameObject, kind = "fade", duration = duration, apply = p => shownAlpha = from + (alpha - from) * p });
		}
	}
}
