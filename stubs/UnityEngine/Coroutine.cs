// Stand-in for Unity's coroutines: yield null, WaitForSeconds (scaled time), WaitForEndOfFrame,
// a nested IEnumerator or Coroutine, and custom yield instructions (keepWaiting, such as WWW).
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class YieldInstruction
	{
	}

	public sealed class Coroutine : YieldInstruction
	{
		readonly MonoBehaviour owner;
		readonly Stack<IEnumerator> stack = new Stack<IEnumerator>();
		object waitingOn;
		int yieldFrame;
		internal IEnumerator Routine { get; private set; }

		internal Coroutine(MonoBehaviour owner, IEnumerator routine)
		{
			this.owner = owner;
			Routine = routine;
			stack.Push(routine);
		}

		internal bool Finished { get; private set; }

		internal void Stop()
		{
			Finished = true;
			owner.coroutines.Remove(this);
		}

		internal bool Ready(bool endOfFrame)
		{
			if (Finished)
				return false;
			if (waitingOn is WaitForEndOfFrame)
				return endOfFrame;
			if (endOfFrame || Time.frameCount <= yieldFrame)
				return false;
			if (waitingOn is WaitForSeconds)
				return Time.time >= ((WaitForSeconds)waitingOn).until;
			if (waitingOn is Coroutine)
				return ((Coroutine)waitingOn).Finished;
			return true;
		}

		internal void Step()
		{
			while (!Finished)
			{
				IEnumerator top = stack.Peek();
				bool moved;
				try
				{
					moved = top.MoveNext();
				}
				catch (System.Exception ex)
				{
					Debug.LogException(ex);
					Stop();
					return;
				}
				if (!moved)
				{
					stack.Pop();
					if (stack.Count == 0)
					{
						Stop();
						return;
					}
					continue;
				}
				object current = top.Current;
				if (current is IEnumerator)
				{
					stack.Push((IEnumerator)current);
					continue;
				}
				if (current is WaitForSeconds)
					((WaitForSeconds)current).until = Time.time + ((WaitForSeconds)current).seconds;
				waitingOn = current;
				yieldFrame = Time.frameCount;
				if (current is Coroutine && ((Coroutine)current).Finished)
					continue;
				return;
			}
		}
	}

	public sealed class WaitForSeconds : YieldInstruction
	{
		internal readonly float seconds;
		internal float until;

		public WaitForSeconds(float seconds)
		{
			this.seconds = seconds;
		}
	}

	public sealed class WaitForEndOfFrame : YieldInstruction
	{
	}

	public abstract class CustomYieldInstruction : IEnumerator
	{
		public abstract bool keepWaiting { get; }

		public object Current { get { return null; } }

		public bool MoveNext()
		{
			return keepWaiting;
		}

		public void Reset()
		{
		}
	}

}
