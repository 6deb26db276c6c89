// Stand-in for the TouchScript plug-in's gestures (TouchScript.Gestures): a gesture holds the screen
// position of its last touch, and a tap gesture raises Tapped. No touches are read from a screen:
// TapGesture.Tap (not TouchScript API) is how the host or a test taps.
using System;
using UnityEngine;

namespace TouchScript.Gestures
{
	public abstract class Gesture : MonoBehaviour
	{
		public Vector2 ScreenPosition { get; protected set; }
	}

	public class TapGesture : Gesture
	{
		public event EventHandler<EventArgs> Tapped;

		/// <summary>Not TouchScript API: a tap at the given screen position.</summary>
		public void Tap(Vector2 screenPosition)
		{
			ScreenPosition = screenPosition;
			if (Tapped != null)
				Tapped(this, EventArgs.Empty);
		}
	}
}
