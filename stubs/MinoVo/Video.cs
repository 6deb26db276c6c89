// Stand-in for the MinoVo ads client's rewarded videos (MinoVo.Ads.Video): Prepare makes a video
// ready; Show plays the ready one through, so it completes and none is ready until the next Prepare.
namespace MinoVo
{
	public static partial class Ads
	{
		public static class Video
		{
			public delegate void VideoEvent();
			public static event VideoEvent OnVideoCompleted;
			public static event VideoEvent OnVideoCancelled;

			static bool ready;

			public static bool IsAvailable()
			{
				return ready;
			}

			public static void Prepare()
			{
				ready = true;
			}

			public static void Show()
			{
				if (!ready)
				{
					if (OnVideoCancelled != null)
						OnVideoCancelled();
					return;
				}
				ready = false;
				if (OnVideoCompleted != null)
					OnVideoCompleted();
			}
		}
	}
}
