// Stand-in for NodeCanvas' blackboard variables (BBGameObject, BBInt, BBVector, BBGameObjectList): a task's
// parameter holding its value; blackboardOnly marks one meant to be bound to a blackboard variable.
using System.Collections.Generic;
using UnityEngine;

namespace NodeCanvas.Variables
{
	public abstract class BBVariable<T>
	{
		T valueField;
		bool assigned;

		public bool blackboardOnly;

		public T value
		{
			get { return valueField; }
			set { valueField = value; assigned = true; }
		}

		/// <summary>True until a value is set, and while it is null.</summary>
		public bool isNull { get { return !assigned || valueField == null || valueField.Equals(null); } }
	}

	public class BBGameObject : BBVariable<GameObject>
	{
	}

	public class BBInt : BBVariable<int>
	{
	}

	public class BBVector : BBVariable<Vector3>
	{
	}

	public class BBGameObjectList : BBVariable<List<GameObject>>
	{
	}
}
