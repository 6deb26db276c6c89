// Stand-in for NodeCanvas' AgentUtilities: a component that forwards the trigger messages its object
// receives to the tasks listening for them.
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;

namespace NodeCanvas
{
	public class AgentUtilities : MonoBehaviour
	{
		readonly List<KeyValuePair<object, string>> listeners = new List<KeyValuePair<object, string>>();

		public void Listen(object target, string message)
		{
			listeners.Add(new KeyValuePair<object, string>(target, message));
		}

		void OnTriggerEnter(Collider other)
		{
			Forward("OnTriggerEnter", other);
		}

		void OnTriggerExit(Collider other)
		{
			Forward("OnTriggerExit", other);
		}

		void Forward(string message, Collider other)
		{
			foreach (var l in listeners.ToArray())
			{
				if (l.Value == message)
					l.Key.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).Invoke(l.Key, new object[] { other });
			}
		}
	}
}
