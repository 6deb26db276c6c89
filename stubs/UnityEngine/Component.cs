// Stand-in for UnityEngine.Component, Behaviour and MonoBehaviour. Messages (Awake, Start, Update, ...)
// are called by name by the Engine frame driver, as Unity does.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Component : Object
	{
		GameObject owner;

		internal void Attach(GameObject go)
		{
			owner = go;
		}

		/// <summary>A component's name is its game object's.</summary>
		public override string name
		{
			get { return owner.name; }
			set { owner.name = value; }
		}

		internal void MarkDestroyed()
		{
			destroyed = true;
		}

		public GameObject gameObject { get { return owner; } }
		public Transform transform { get { return owner.transform; } }

		public string tag
		{
			get { return owner.tag; }
			set { owner.tag = value; }
		}

		public T GetComponent<T>() { return owner.GetComponent<T>(); }
		public Component GetComponent(Type type) { return owner.GetComponent(type); }
		public Component GetComponent(string type) { return owner.GetComponent(type); }
		public T[] GetComponents<T>() { return owner.GetComponents<T>(); }
		public T GetComponentInChildren<T>() { return owner.GetComponentInChildren<T>(); }
		public T GetComponentInChildren<T>(bool includeInactive) { return owner.GetComponentInChildren<T>(includeInactive); }
		public T[] GetComponentsInChildren<T>() { return owner.GetComponentsInChildren<T>(); }
		public T[] GetComponentsInChildren<T>(bool includeInactive) { return owner.GetComponentsInChildren<T>(includeInactive); }
		public T GetComponentInParent<T>() { return owner.GetComponentInParent<T>(); }
		public bool CompareTag(string tag) { return owner.CompareTag(tag); }
		public void SendMessage(string methodName, object value = null, SendMessageOptions options = SendMessageOptions.RequireReceiver) { owner.SendMessage(methodName, value, options); }

		internal override void DestroyNow()
		{
			if (destroyed)
				return;
			// Destroying a Transform is ignored without a word in this stub; Unity refuses it too
			// but logs an error.
			if (this is Transform)
				return;
			if (owner.activeInHierarchy && this is Behaviour && ((Behaviour)this).enabled)
				Engine.Disable(this);
			Engine.Destroying(this);
			owner.RemoveComponent(this);
			destroyed = true;
		}
	}

	public class Behaviour : Component
	{
		bool enabledValue = true;

		public bool enabled
		{
			get { return enabledValue; }
			set
			{
				if (enabledValue == value)
					return;
				enabledValue = value;
				if (gameObject != null && gameObject.activeInHierarchy)
				{
					if (value)
						Engine.Enable(this);
					else
						Engine.Disable(this);
				}
			}
		}

		internal void SetEnabledSilently(bool value)
		{
			enabledValue = value;
		}

		public bool isActiveAndEnabled { get { return enabledValue && gameObject.activeInHierarchy; } }
	}

	public class MonoBehaviour : Behaviour
	{
		internal readonly List<Coroutine> coroutines = new List<Coroutine>();

		public Coroutine StartCoroutine(IEnumerator routine)
		{
			// The coroutine starts even when the game object is inactive; Unity refuses to start
			// it there and logs an error.
			var co = new Coroutine(this, routine);
			coroutines.Add(co);
			co.Step();
			return co;
		}

		public void StopCoroutine(Coroutine routine)
		{
			if (routine != null)
				routine.Stop();
		}

		public void StopCoroutine(IEnumerator routine)
		{
			foreach (Coroutine co in coroutines.ToArray())
			{
				if (co.Routine == routine)
					co.Stop();
			}
		}

		public void StopAllCoroutines()
		{
			foreach (Coroutine co in coroutines.ToArray())
				co.Stop();
		}

	}
}
