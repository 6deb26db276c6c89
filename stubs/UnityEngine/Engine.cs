// Not Unity API: the frame driver of the engine stand-in. The host and the tests advance time with
// Engine.Step, which runs one frame in Unity's order (Start, Update, coroutines, LateUpdate,
// end-of-frame coroutines, then pending Destroy calls). Nothing in the game calls it.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		static readonly List<GameObject> objects = new List<GameObject>();
		static readonly HashSet<Component> awakened = new HashSet<Component>();
		static readonly HashSet<Component> started = new HashSet<Component>();
		static readonly List<KeyValuePair<Object, float>> pendingDestroy = new List<KeyValuePair<Object, float>>();
		static readonly HashSet<GameObject> keptOnLoad = new HashSet<GameObject>();
		static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
		static string requestedScene;

		/// <summary>Registers what builds a scene's objects; scene index n is registered as "n".</summary>
		public static void RegisterScene(string name, Action build)
		{
			scenes[name] = build;
		}

		internal static void RequestScene(string name)
		{
			requestedScene = name;
		}

		internal static void KeepOnLoad(Object target)
		{
			GameObject go = target is GameObject ? (GameObject)target : target is Component ? ((Component)target).gameObject : null;
			if (go != null)
				keptOnLoad.Add(go.transform.root.gameObject);
		}

		static void LoadRequestedScene()
		{
			string name = requestedScene;
			requestedScene = null;
			foreach (GameObject go in objects.ToArray())
			{
				if (go && go.transform.parent == null && !keptOnLoad.Contains(go))
					go.DestroyNow();
			}
			Application.loadedLevelName = name;
			Action build;
			// An unregistered name still unloads the current scene and builds nothing here, while
			// Unity logs an error for a scene missing from the build settings and keeps the
			// current one.
			if (scenes.TryGetValue(name, out build))
				build();
			// A scene loaded by name has no build index here; it is sent as 0.
			int level;
			int.TryParse(name, out level);
			foreach (MonoBehaviour b in ActiveBehaviours().ToArray())
				Messages.Call(b, "OnLevelWasLoaded", level);
		}

		internal static IEnumerable<GameObject> AllObjects()
		{
			return objects.Where(go => go).ToArray();
		}

		internal static void Register(GameObject go)
		{
			objects.Add(go);
		}

		internal static void Unregister(GameObject go)
		{
			objects.Remove(go);
		}

		internal static void Awaken(Component c)
		{
			if (!(c is MonoBehaviour) || awakened.Contains(c))
				return;
			awakened.Add(c);
			Messages.Call(c, "Awake", null);
			if (c && ((Behaviour)c).enabled && c.gameObject.activeInHierarchy)
				Messages.Call(c, "OnEnable", null);
		}

		internal static void Enable(Behaviour c)
		{
			if (!awakened.Contains(c))
				Awaken(c);
			else
				Messages.Call(c, "OnEnable", null);
		}

		internal static void Disable(Component c)
		{
			if (awakened.Contains(c))
				Messages.Call(c, "OnDisable", null);
		}

		internal static void Destroying(Component c)
		{
			var mb = c as MonoBehaviour;
			if (mb == null)
				return;
			mb.StopAllCoroutines();
			if (awakened.Remove(c))
				Messages.Call(c, "OnDestroy", null);
			started.Remove(c);
		}

		internal static void ActiveChanged(GameObject go, bool active)
		{
			foreach (Component c in go.components.ToArray())
			{
				var b = c as MonoBehaviour;
				if (b == null)
					continue;
				if (active)
				{
					if (!awakened.Contains(c))
						Awaken(c);
					else if (b.enabled)
						Messages.Call(c, "OnEnable", null);
				}
				else
				{
					if (b.enabled && awakened.Contains(c))
						Messages.Call(c, "OnDisable", null);
					b.StopAllCoroutines();
				}
			}
			foreach (Transform child in go.transform.Children().ToArray())
			{
				if (child.gameObject.activeSelf)
					ActiveChanged(child.gameObject, active);
			}
		}

		/// <summary>Awakens the components of a new hierarchy (after Instantiate).</summary>
		internal static void AwakenHierarchy(GameObject root)
		{
			if (!root.activeInHierarchy)
				return;
			foreach (Component c in root.components.ToArray())
				Awaken(c);
			foreach (Transform child in root.transform.Children().ToArray())
				AwakenHierarchy(child.gameObject);
		}

		internal static void ScheduleDestroy(Object obj, float delay)
		{
			pendingDestroy.Add(new KeyValuePair<Object, float>(obj, Time.time + delay));
		}

		static IEnumerable<MonoBehaviour> ActiveBehaviours()
		{
			return objects.ToArray().Where(go => go.activeInHierarchy)
				.SelectMany(go => go.components.ToArray()).OfType<MonoBehaviour>().Where(b => b && b.enabled);
		}

		/// <summary>Advances time by deltaTime (scaled by Time.timeScale) and runs one frame.</summary>
		public static void Step(float deltaTime)
		{
			Time.Advance(deltaTime);
			foreach (MonoBehaviour b in ActiveBehaviours().ToArray())
			{
				if (b && b.isActiveAndEnabled && started.Add(b))
					Messages.Call(b, "Start", null);
			}
			foreach (MonoBehaviour b in ActiveBehaviours().ToArray())
			{
				if (b && b.isActiveAndEnabled && started.Contains(b))
					Messages.Call(b, "Update", null);
			}
			// No FixedUpdate step or OnGUI call is made in this frame, unlike Unity's player loop,
			// which runs both.
			ResumeCoroutines(false);
			foreach (MonoBehaviour b in ActiveBehaviours().ToArray())
			{
				if (b && b.isActiveAndEnabled && started.Contains(b))
					Messages.Call(b, "LateUpdate", null);
			}
			ResumeCoroutines(true);
			DestroyPending();
			if (requestedScene != null)
				LoadRequestedScene();
		}

		/// <summary>Runs frames of deltaTime until seconds have passed or until returns true.</summary>
		public static void Run(float seconds, float deltaTime = 0.05f, Func<bool> until = null)
		{
			float end = Time.unscaledTime + seconds;
			while (Time.unscaledTime < end && (until == null || !until()))
				Step(deltaTime);
		}

		static void ResumeCoroutines(bool endOfFrame)
		{
			foreach (GameObject go in objects.ToArray())
			{
				if (!go.activeInHierarchy)
					continue;
				foreach (MonoBehaviour b in go.components.OfType<MonoBehaviour>().ToArray())
				{
					foreach (Coroutine co in b.coroutines.ToArray())
					{
						if (b && co.Ready(endOfFrame))
							co.Step();
					}
				}
			}
		}

		static void DestroyPending()
		{
			var due = pendingDestroy.Where(p => p.Value <= Time.time).ToList();
			pendingDestroy.RemoveAll(due.Contains);
			foreach (var p in due)
			{
				if (p.Key)
					p.Key.DestroyNow();
			}
		}

		/// <summary>Destroys every object and restarts time and PlayerPrefs, as a fresh start of the app.</summary>
		public static void Reset()
		{
			foreach (GameObject go in objects.ToArray())
			{
				if (go && go.transform.parent == null)
					go.DestroyNow();
			}
			objects.Clear();
			awakened.Clear();
			started.Clear();
			pendingDestroy.Clear();
			keptOnLoad.Clear();
			scenes.Clear();
			requestedScene = null;
			Application.quitRequested = false;
			Input.Reset();
			Time.Reset();
			PlayerPrefs.Reload();
		}

	}

	/// <summary>Calls a message by name, public or private, as Unity does.</summary>
	internal static class Messages
	{
		internal const BindingFlags Flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
		static readonly Dictionary<KeyValuePair<Type, string>, MethodInfo> cache = new Dictionary<KeyValuePair<Type, string>, MethodInfo>();

		static MethodInfo Find(Type type, string name)
		{
			var key = new KeyValuePair<Type, string>(type, name);
			MethodInfo m;
			if (cache.TryGetValue(key, out m))
				return m;
			for (Type t = type; t != null && m == null; t = t.BaseType)
				m = t.GetMethods(Flags | BindingFlags.DeclaredOnly).FirstOrDefault(x => x.Name == name && x.GetParameters().Length <= 1);
			cache[key] = m;
			return m;
		}

		internal static bool Call(Component target, string name, object arg)
		{
			MethodInfo m = Find(target.GetType(), name);
			if (m == null)
				return false;
			try
			{
				object result = m.Invoke(target, m.GetParameters().Length == 0 ? null : new[] { arg });
				if (result is IEnumerator && target is MonoBehaviour)
					((MonoBehaviour)target).StartCoroutine((IEnumerator)result);
			}
			catch (TargetInvocationException ex)
			{
				Debug.LogException(ex.InnerException);
			}
			return true;
		}
	}
}
