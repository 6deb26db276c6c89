// Stand-in for the MinoVo social platform client (sign-in, users, inbox): users are kept in memory
// by their custom id; sign-in succeeds for any id and links nothing that the game does not hand it.
using System;
using System.Collections.Generic;

namespace MinoVo.Social
{
	public static class Platform
	{
		public static string TitleId { get; private set; }

		public static void initialize(string titleId, string secretKey)
		{
			TitleId = titleId;
		}
	}

	public class User
	{
		public string id;
		public string customId;
		public string facebookId;
		public string googleId;
	}

	public class Error
	{
		public string description;
	}

	public static class Authorizer
	{
		static readonly Dictionary<string, User> users = new Dictionary<string, User>();

		public static User localUser { get; private set; }

		public static void LoginWithCustomID(string customId, Action<User> onSuccess, Action<Error> onError, bool createAccount)
		{
			User user;
			if (!users.TryGetValue(customId, out user))
			{
				if (!createAccount)
				{
					if (onError != null)
						onError(new Error { description = "No account for " + customId });
					return;
				}
				user = new User { id = Guid.NewGuid().ToString("N"), customId = customId };
				users[customId] = user;
			}
			localUser = user;
			if (onSuccess != null)
				onSuccess(user);
		}

		public static void SoftLoginWithFacebook(Action onSuccess, Action<Error> onError)
		{
			if (localUser != null && !string.IsNullOrEmpty(localUser.facebookId))
			{
				if (onSuccess != null)
					onSuccess();
			}
			else if (onError != null)
				onError(new Error { description = "Not linked to Facebook" });
		}

		public static void SoftLoginWithGoogle(Action onSuccess, Action<Error> onError)
		{
			if (localUser != null && !string.IsNullOrEmpty(localUser.googleId))
			{
				if (onSuccess != null)
					onSuccess();
			}
			else if (onError != null)
				onError(new Error { description = "Not linked to Google" });
		}
	}

	public static class Inbox
	{
		public static bool Initialized { get; private set; }

		public static void init()
		{
			Initialized = true;
		}
	}
}
