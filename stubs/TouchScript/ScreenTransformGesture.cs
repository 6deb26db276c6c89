// Stand-in for the TouchScript plug-in's screen transform gesture (TouchScript.Gestures): touches
// dragged and pinched on the screen. It raises TransformStarted, then Transformed with the move's
// DeltaPosition (screen pixels) and DeltaScale (the touches' spread against its last value), then
// TransformCompleted. No touches are read from a screen: Begin, Move and End (not TouchScript API)
// are how the host or a test drives it.
using System;
using UnityEngine;

namespace TouchScript.Gestures
{
	public class ScreenTransformGesture : Gesture
	{
		public event EventHandler<EventArgs> TransformStarted;
		public event EventHandler<EventArgs> Transformed;
		public event EventHandler<EventArgs> TransformCompleted;

		public Vector3 DeltaPosition { get; private set; }
		public float DeltaScale { get; private set; } = 1f;

		/// <summary>Not TouchScript API: touches at the given screen position begin to move.</summary>
		public void Begin(Vector2 screenPosition)
		{
			ScreenPosition = screenPosition;
			Raise(TransformStarted);
		}

		/// <summary>Not TouchScript API: the touches move to the given screen position, their spread scaled by scale.</summary>
		public void Move(Vector2 screenPosition, float scale = 1f)
		{
			DeltaPosition = screenPosition - ScreenPosition;
			DeltaScale = scale;
			ScreenPosition = screenPosition;
			Raise(Transformed);
		}

		/// <summary>Not TouchScript API: the touches lift.</summary>
		public void End()
		{
			DeltaPosition = Vector3.zero;
			DeltaScale = 1f;
			Raise(TransformCompleted);
		}

		void Raise(EventHandler<EventArgs> handler)
		{
			if (handler != null)
				handler(this, EventArgs.Empty);
		}
	}
}
