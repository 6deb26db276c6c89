// Stand-in for NodeCanvas' condition tasks (ConditionTask, with its Category and RequiredField attributes):
// a condition the plug-in's behaviour trees and state machines check on an agent. The plug-in calls
// CheckCondition whenever it evaluates the condition; here a test does.
using System;
using UnityEngine;

namespace NodeCanvas
{
	[AttributeUsage(AttributeTargets.Class)]
	public sealed class CategoryAttribute : Attribute
	{
		public CategoryAttribute(string category) { }
	}

	[AttributeUsage(AttributeTargets.Field)]
	public sealed class RequiredFieldAttribute : Attribute
	{
	}

	public abstract class ConditionTask
	{
		int yielded = -1;

		public Component agent { get; private set; }
		public Transform transform { get { return agent != null ? agent.transform : null; } }

		protected virtual string info { get { return GetType().Name; } }

		/// <summary>Called once an agent is set; returns an error text, or null when ready.</summary>
		protected virtual string OnInit() { return null; }

		protected virtual bool OnCheck() { return true; }

		/// <summary>Initialises the task the first time it meets an agent, then answers: a result yielded
		/// since the last check, else OnCheck.</summary>
		public bool CheckCondition(Component agent)
		{
			if (agent != this.agent)
			{
				this.agent = agent;
				string error = OnInit();
				if (error != null)
				{
					Debug.LogError(info + ": " + error);
					this.agent = null;
					return false;
				}
			}
			if (yielded >= 0)
			{
				bool result = yielded == 1;
				yielded = -1;
				return result;
			}
			return OnCheck();
		}

		/// <summary>Reports a result from an event; the next check returns it.</summary>
		protected void YieldReturn(bool value)
		{
			yielded = value ? 1 : 0;
		}
	}
}
