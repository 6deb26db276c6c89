// Stand-in for UnityEngine.Animator: plays nothing; it holds its controller, the parameters set and the
// state last asked for, so the game's calls can be followed.
using System.Collections.Generic;

namespace UnityEngine
{
	public class RuntimeAnimatorController : Object
	{
	}

	public class Animator : Behaviour
	{
		readonly HashSet<string> triggers = new HashSet<string>();
		readonly Dictionary<string, bool> bools = new Dictionary<string, bool>();

		public RuntimeAnimatorController runtimeAnimatorController { get; set; }

		/// <summary>Not Unity API: the state last played or crossfaded to.</summary>
		public string CurrentState { get; private set; }

		public void SetTrigger(string name) { triggers.Add(name); }
		public void ResetTrigger(string name) { triggers.Remove(name); }
		/// <summary>Not Unity API: whether a trigger is set and not yet reset.</summary>
		public bool IsTriggerSet(string name) { return triggers.Contains(name); }
		public void SetBool(string name, bool value) { bools[name] = value; }
		public bool GetBool(string name) { bool value; return bools.TryGetValue(name, out value) && value; }
		public void Play(string stateName) { CurrentState = stateName; }
		public void Play(string stateName, int layer, float normalizedTime) { CurrentState = stateName; }
		public void CrossFade(string stateName, float transitionDuration) { CurrentState = stateName; }
		public void Update(float deltaTime) { }
	}

	public sealed class CanvasGroup : Behaviour
	{
		public float alpha { get; set; } = 1f;
		public bool interactable { get; set; } = true;
		public bool blocksRaycasts { get; set; } = true;
	}

	public sealed class Canvas : Behaviour
	{
	}

	/// <summary>The camera tagged MainCamera is Camera.main; screen points are the plain projection.</summary>
	public class Camera : Behaviour
	{
		public float fieldOfView { get; set; } = 60f;
		public bool orthographic { get; set; }
		public float orthographicSize { get; set; } = 5f;

		public static Camera main
		{
			get
			{
				GameObject go = GameObject.FindWithTag("MainCamera");
				return go != null ? go.GetComponent<Camera>() : null;
			}
		}

		public Vector3 WorldToScreenPoint(Vector3 position)
		{
			Vector3 local = transform.InverseTransformPoint(position);
			float scale = Screen.height / 2f / (orthographic ? orthographicSize : Mathf.Tan(fieldOfView * Mathf.Deg2Rad / 2f) * Mathf.Max(local.z, 1E-05f));
			return new Vector3(Screen.width / 2f + local.x * scale, Screen.height / 2f + local.y * scale, local.z);
		}

		public Ray ScreenPointToRay(Vector3 position)
		{
			float unit = (orthographic ? orthographicSize : Mathf.Tan(fieldOfView * Mathf.Deg2Rad / 2f)) / (Screen.height / 2f);
			Vector3 local = new Vector3((position.x - Screen.width / 2f) * unit, (position.y - Screen.height / 2f) * unit, orthographic ? 0f : 1f);
			if (orthographic)
				return new Ray(transform.TransformPoint(local), transform.forward);
			return new Ray(transform.position, transform.TransformDirection(local));
		}
	}

	public static class Screen
	{
		public static int width { get; set; } = 1280;
		public static int height { get; set; } = 720;
	}

	public enum KeyCode
	{
		None = 0,
		Escape = 27,
		Space = 32,
		B = 98
	}

	/// <summary>Keys are pressed by the host or a test with Input.PressKey (not Unity API).</summary>
	public static class Input
	{
		static readonly HashSet<KeyCode> down = new HashSet<KeyCode>();
		static int frame = -1;

		/// <summary>Not Unity API: the key counts as pressed during the next frame.</summary>
		public static void PressKey(KeyCode key)
		{
			if (frame != Time.frameCount)
				down.Clear();
			frame = Time.frameCount;
			down.Add(key);
		}

		internal static void Reset()
		{
			down.Clear();
			frame = -1;
		}

		public static bool GetKeyDown(KeyCode key)
		{
			return frame == Time.frameCount - 1 && down.Contains(key) || frame == Time.frameCount && down.Contains(key);
		}
	}
}
