// Stand-in for UnityEngine.iOS.ReplayKit, iOS screen recording: nothing is recorded, so no recording
// is ever available; Discard and Preview have nothing to act on.
namespace UnityEngine.iOS
{
	public static class ReplayKit
	{
		public static bool recordingAvailable
		{
			get { return false; }
		}

		public static bool Discard()
		{
			return false;
		}

		public static bool Preview()
		{
			return false;
		}
	}
}
