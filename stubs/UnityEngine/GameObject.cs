// Stand-in for UnityEngine.GameObject: a named object holding components in a transform hierarchy.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public sealed class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		bool activeSelfValue = true;
		Transform transformValue;

		public string tag { get; set; } = "Untagged";
		public int layer { get; set; }

		public GameObject() : this("New Game Object")
		{
		}

		public GameObject(string name, params Type[] components)
		{
			this.name = name;
			bool rect = components.Contains(typeof(RectTransform));
			transformValue = rect ? new RectTransform() : new Transform();
			transformValue.Attach(this);
			this.components.Add(transformValue);
			Engine.Register(this);
			foreach (Type t in components)
			{
				if (t != typeof(Transform) && t != typeof(RectTransform))
					AddComponent(t);
			}
		}

		internal GameObject(string name, bool inactive) : this(name)
		{
			activeSelfValue = !inactive;
		}

		public Transform transform { get { return transformValue; } }
		public GameObject gameObject { get { return this; } }

		public bool activeSelf { get { return activeSelfValue; } }

		public bool activeInHierarchy
		{
			get
			{
				if (destroyed || !activeSelfValue)
					return false;
				Transform parent = transformValue.parent;
				return parent == null || parent.gameObject.activeInHierarchy;
			}
		}

		public void SetActive(bool value)
		{
			if (value == activeSelfValue)
				return;
			bool before = activeInHierarchy;
			activeSelfValue = value;
			bool after = activeInHierarchy;
			if (before != after)
				Engine.ActiveChanged(this, after);
		}

		public T AddComponent<T>() where T : Component
		{
			return (T)AddComponent(typeof(T));
		}

		public Component AddComponent(Type type)
		{
			if (type == typeof(RectTransform) || type == typeof(Transform))
			{
				if (type == typeof(RectTransform) && !(transformValue is RectTransform))
				{
					var rect = new RectTransform();
					rect.CopyFrom(transformValue);
					components[components.IndexOf(transformValue)] = rect;
					transformValue = rect;
					rect.Attach(this);
				}
				return transformValue;
			}
			var c = (Component)Activator.CreateInstance(type, true);
			c.Attach(this);
			components.Add(c);
			if (activeInHierarchy)
				Engine.Awaken(c);
			return c;
		}

		internal void AddClonedComponent(Component c)
		{
			if (c is Transform)
			{
				components[0] = (Transform)c;
				transformValue = (Transform)c;
			}
			else
				components.Add(c);
			c.Attach(this);
		}

		internal void RemoveComponent(Component c)
		{
			components.Remove(c);
		}

		public T GetComponent<T>()
		{
			return (T)(object)GetComponent(typeof(T));
		}

		public Component GetComponent(Type type)
		{
			return components.FirstOrDefault(c => type.IsInstanceOfType(c) && c);
		}

		public Component GetComponent(string type)
		{
			return components.FirstOrDefault(c => c.GetType().Name == type && c);
		}

		public T[] GetComponents<T>()
		{
			return components.Where(c => c is T && c).Cast<T>().ToArray();
		}

		public Component[] GetComponents(Type type)
		{
			return components.Where(c => type.IsInstanceOfType(c) && c).ToArray();
		}

		public T GetComponentInChildren<T>()
		{
			return GetComponentsInChildren<T>(false).FirstOrDefault();
		}

		public T GetComponentInChildren<T>(bool includeInactive)
		{
			return GetComponentsInChildren<T>(includeInactive).FirstOrDefault();
		}

		public T[] GetComponentsInChildren<T>()
		{
			return GetComponentsInChildren<T>(false);
		}

		public T[] GetComponentsInChildren<T>(bool includeInactive)
		{
			var found = new List<T>();
			Collect(this, includeInactive, found);
			return found.ToArray();
		}

		static void Collect<T>(GameObject go, bool includeInactive, List<T> found)
		{
			if (!includeInactive && !go.activeInHierarchy)
				return;
			found.AddRange(go.GetComponents<T>());
			foreach (Transform child in go.transform)
				Collect(child.gameObject, includeInactive, found);
		}

		public T GetComponentInParent<T>()
		{
			// Parents are searched whether or not their objects are active. Unity's
			// GetComponentInParent without includeInactive returns a component only from an active
			// GameObject.
			for (Transform t = transformValue; t != null; t = t.parent)
			{
				T c = t.gameObject.GetComponent<T>();
				if (c != null && !c.Equals(null))
					return c;
			}
			return default(T);
		}

		public bool CompareTag(string tag)
		{
			return this.tag == tag;
		}

		public void SendMessage(string methodName)
		{
			SendMessage(methodName, null, SendMessageOptions.RequireReceiver);
		}

		public void SendMessage(string methodName, object value)
		{
			SendMessage(methodName, value, SendMessageOptions.RequireReceiver);
		}

		public void SendMessage(string methodName, SendMessageOptions options)
		{
			SendMessage(methodName, null, options);
		}

		public void SendMessage(string methodName, object value, SendMessageOptions options)
		{
			bool received = false;
			foreach (Component c in components.ToArray())
			{
				if (c is MonoBehaviour)
					received |= Messages.Call(c, methodName, value);
			}
			if (!received && options == SendMessageOptions.RequireReceiver)
				Debug.LogError("SendMessage " + methodName + " has no receiver!");
		}

		public static GameObject Find(string name)
		{
			// The whole name is compared, so a name containing '/' matches only an object named
			// exactly that. Unity's GameObject.Find treats '/' as a path through the hierarchy.
			return Engine.AllObjects().FirstOrDefault(go => go.name == name && go.activeInHierarchy);
		}

		public static GameObject FindWithTag(string tag)
		{
			return FindGameObjectsWithTag(tag).FirstOrDefault();
		}

		public static GameObject[] FindGameObjectsWithTag(string tag)
		{
			// Any tag string is accepted, and a tag that is not defined gives an empty array here
			// (and null from FindWithTag). Unity throws a UnityException for a tag that is not
			// defined.
			return Engine.AllObjects().Where(go => go.tag == tag && go.activeInHierarchy).ToArray();
		}

		internal override void DestroyNow()
		{
			if (destroyed)
				return;
			foreach (Transform child in transformValue.Children().ToArray())
				child.gameObject.DestroyNow();
			bool wasActive = activeInHierarchy;
			foreach (Component c in components.ToArray())
			{
				if (wasActive && c is Behaviour && ((Behaviour)c).enabled)
					Engine.Disable(c);
				Engine.Destroying(c);
				c.MarkDestroyed();
			}
			transformValue.SetParent(null);
			destroyed = true;
			Engine.Unregister(this);
		}
	}

	public enum SendMessageOptions
	{
		RequireReceiver,
		DontRequireReceiver
	}
}
