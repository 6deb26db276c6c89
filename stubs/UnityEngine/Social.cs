// Stand-in for UnityEngine.Social (the platform's social API; Game Center on iOS) and the
// UnityEngine.SocialPlatforms local user. A local user signs in the account the device holds
// (LocalUser.deviceAccount, not Unity API, which a test may set); with none, sign-in fails.
using System;

namespace UnityEngine.SocialPlatforms
{
	public interface ILocalUser
	{
		string id { get; }
		bool authenticated { get; }
		void Authenticate(Action<bool> callback);
	}
}

namespace UnityEngine.SocialPlatforms.Impl
{
	public class LocalUser : ILocalUser
	{
		string account;

		/// <summary>Not Unity API: the account signed in on the device; setting it signs the app out.</summary>
		public string deviceAccount
		{
			get { return account; }
			set { account = value; authenticated = false; }
		}

		public bool authenticated { get; private set; }

		/// <summary>"0" until signed in, as Unity's local user.</summary>
		public string id { get { return authenticated ? account : "0"; } }

		public void Authenticate(Action<bool> callback)
		{
			authenticated = !string.IsNullOrEmpty(account);
			if (callback != null)
				callback(authenticated);
		}

	}
}

namespace UnityEngine
{
	public static class Social
	{
		public static SocialPlatforms.ILocalUser localUser { get; } = new SocialPlatforms.Impl.LocalUser();
	}
}
