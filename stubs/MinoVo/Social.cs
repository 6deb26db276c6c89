// Stand-in for the MinoVo social platform client (sign-in, users, inbox): users are kept in memory
// by their custom id; sign-in succeeds for any id and links nothing that the game does not hand it
// (SocialAccounts.cs: platform sign-in and links; Leaderboards.cs: leaderboards and friends).
// MinoVo.Social is a static class (the files both import it and read MinoVo.Social.localUser), its
// parts nested in it. Each user's inbox is kept in memory by the user's playFabId: what is sent to a user, from the
// signed-in user, is what that user's inbox returns once signed in.
using System;
using System.Collections.Generic;
using System.Linq;

/// <summary>What the inbox's gifts are handed to once loaded.</summary>
public delegate void GiftsLoaded(List<MinoVo.Social.Inbox.Gift> gifts);

namespace MinoVo
{
	public static partial class Social
	{
		/// <summary>The signed-in user, the same as Authorizer.localUser.</summary>
		public static User localUser { get; set; }

		public static class Platform
		{
			public static string TitleId { get; private set; }

			public static void initialize(string titleId, string secretKey)
			{
				TitleId = titleId;
			}
		}

		public partial class User
		{
			public string playFabId;
			public string customId;
			public string displayName;
			public string thumbnail;
			public string facebookId;
			public string googleId;
		}

		public enum ErrorCode
		{
			NotLoggedIn,
			AccountNotFound,
			AccountAlreadyLinked,
			DifferentFacebookAccount
		}

		public class Error
		{
			public ErrorCode code;
			public string description;
		}

		public static partial class Authorizer
		{
			internal static readonly Dictionary<string, User> users = new Dictionary<string, User>();

			public static User localUser
		{
			get { return Social.localUser; }
			private set { Social.localUser = value; }
		}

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
					user = new User { playFabId = Guid.NewGuid().ToString("N"), customId = customId };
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

			/// <summary>Raised when friend requests reach the signed-in user; no other device sends any here.</summary>
			public static event Action OnNewFriendRequests;

			static readonly Dictionary<string, List<InboxItem>> inboxes = new Dictionary<string, List<InboxItem>>();

			public class InboxItem
			{
				public enum Type
				{
					Gift,
					FriendRequest
				}

				public Type type;
				/// <summary>The sender's playFabId.</summary>
				public string from;
				public Dictionary<string, object> data;
			}

			public class Gift : InboxItem
			{
				public static Gift Create(Dictionary<string, object> data)
				{
					return new Gift { type = Type.Gift, data = data };
				}
			}

			public static void init()
			{
				Initialized = true;
			}

			/// <summary>A user the platform does not hold (no playFabId) is not signed in.</summary>
			internal static bool SignedIn(Action<Error> onError)
			{
				bool signedIn = Authorizer.localUser != null && Authorizer.localUser.playFabId != null;
				if (!signedIn && onError != null)
					onError(new Error { code = ErrorCode.NotLoggedIn, description = "Not signed in" });
				return signedIn;
			}

			/// <summary>The signed-in user's items of the given type, oldest first.</summary>
			public static void GetInboxItems(InboxItem.Type type, Action<List<InboxItem>> onSuccess, Action<Error> onError)
			{
				if (!SignedIn(onError))
					return;
				List<InboxItem> items;
				inboxes.TryGetValue(Authorizer.localUser.playFabId, out items);
				if (onSuccess != null)
					onSuccess(items == null ? new List<InboxItem>() : items.Where(item => item.type == type).ToList());
			}

			public static void SendGift(string toPlayFabId, Gift gift, Action onSuccess, Action<Error> onError)
			{
				if (!SignedIn(onError))
					return;
				List<InboxItem> items;
				if (!inboxes.TryGetValue(toPlayFabId, out items))
					inboxes[toPlayFabId] = items = new List<InboxItem>();
				items.Add(new Gift { type = gift.type, from = Authorizer.localUser.playFabId, data = gift.data });
				if (onSuccess != null)
					onSuccess();
			}
		}
	}
}
