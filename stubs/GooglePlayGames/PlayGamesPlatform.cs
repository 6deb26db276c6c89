// Stand-in for the Google Play Games plug-in's platform: its local user signs in the Google account
// the device holds (LocalUser.deviceAccount, which a test may set); no UI is shown.
using System;
using UnityEngine.SocialPlatforms;
using UnityEngine.SocialPlatforms.Impl;

namespace GooglePlayGames
{
	public class PlayGamesPlatform
	{
		public static PlayGamesPlatform Instance { get; } = new PlayGamesPlatform();

		readonly LocalUser user = new LocalUser();

		public ILocalUser localUser { get { return user; } }

		public void Authenticate(Action<bool> callback)
		{
			user.Authenticate(callback);
		}

		public bool IsAuthenticated()
		{
			return user.authenticated;
		}

		/// <summary>The achievements screen is the plug-in's own UI; none is drawn here.</summary>
		public void ShowAchievementsUI()
		{
		}
	}
}
