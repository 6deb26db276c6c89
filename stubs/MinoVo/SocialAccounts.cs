// Part of the MinoVo social platform stand-in (Social.cs): signing in and linking with Facebook,
// Game Center and Google. The platform ids are those of the accounts the device signs in (the FB,
// UnityEngine.Social and PlayGamesPlatform stand-ins); a platform id links to one user only.
using System;
using System.Linq;
using GooglePlayGames;
using UnityEngine.SocialPlatforms;

namespace MinoVo
{
	public static partial class Social
	{
		public partial class User
		{
			public string gameCenterId;

			public User()
			{
			}

			public User(string customId, string displayName, string thumbnail, string playFabId, string facebookId, string gameCenterId, string googleId)
			{
				this.customId = customId;
				this.displayName = displayName;
				this.thumbnail = thumbnail;
				this.playFabId = playFabId;
				this.facebookId = facebookId;
				this.gameCenterId = gameCenterId;
				this.googleId = googleId;
			}

			public static void LoadUserFromFacebookId(string facebookId, Action<User> onSuccess, Action<Error> onError)
			{
				Answer(Find(user => user.facebookId, facebookId), onSuccess, onError);
			}

			public static void LoadUserFromGameCenterId(string gameCenterId, Action<User> onSuccess, Action<Error> onError)
			{
				Answer(Find(user => user.gameCenterId, gameCenterId), onSuccess, onError);
			}

			public static void LoadUserFromGoogleId(string googleId, Action<User> onSuccess, Action<Error> onError)
			{
				Answer(Find(user => user.googleId, googleId), onSuccess, onError);
			}

			/// <summary>Links the Facebook account the app is logged in with.</summary>
			public void LinkFacebookAccount(Action onSuccess, Action<Error> onError)
			{
				Link(FB.UserId, user => user.facebookId, id => facebookId = id, onSuccess, onError);
			}

			public void LinkGameCenterAccount(Action onSuccess, Action<Error> onError)
			{
				Link(SignedInId(UnityEngine.Social.localUser), user => user.gameCenterId, id => gameCenterId = id, onSuccess, onError);
			}

			public void LinkGoogleAccount(Action onSuccess, Action<Error> onError)
			{
				Link(SignedInId(PlayGamesPlatform.Instance.localUser), user => user.googleId, id => googleId = id, onSuccess, onError);
			}

			/// <summary>A profile is set up once the user has a display name.</summary>
			public bool HasSetupProfile()
			{
				return !string.IsNullOrEmpty(displayName);
			}

			public bool IsLinkedWithAnyPlatform()
			{
				return !string.IsNullOrEmpty(facebookId) || !string.IsNullOrEmpty(gameCenterId) || !string.IsNullOrEmpty(googleId);
			}

			/// <summary>Linked to Facebook, while the app is not logged in to that account.</summary>
			public bool DoesNeedFacebookLogin()
			{
				return !string.IsNullOrEmpty(facebookId) && FB.UserId != facebookId;
			}

			/// <summary>Logs the app in to the device's Facebook account, which must be the linked one.</summary>
			public void RecoverFacebookLogin(Action onSuccess, Action<Error> onError)
			{
				if (!FB.Login())
					Fail(onError, ErrorCode.NotLoggedIn, "No Facebook account on the device");
				else if (FB.UserId != facebookId)
					Fail(onError, ErrorCode.DifferentFacebookAccount, "Another Facebook account");
				else if (onSuccess != null)
					onSuccess();
			}

			public void UnlinkGoogleAccount(Action onSuccess, Action<Error> onError)
			{
				googleId = null;
				if (onSuccess != null)
					onSuccess();
			}

			internal static User Find(Func<User, string> idOf, string id)
			{
				return string.IsNullOrEmpty(id) ? null : Authorizer.users.Values.FirstOrDefault(user => idOf(user) == id);
			}

			void Link(string id, Func<User, string> idOf, Action<string> setId, Action onSuccess, Action<Error> onError)
			{
				User holder = Find(idOf, id);
				if (string.IsNullOrEmpty(id))
					Fail(onError, ErrorCode.NotLoggedIn, "Not signed in to the platform");
				else if (holder != null && holder != this)
					Fail(onError, ErrorCode.AccountAlreadyLinked, "Linked to another user");
				else
				{
					setId(id);
					if (onSuccess != null)
						onSuccess();
				}
			}
		}

		static string SignedInId(ILocalUser user)
		{
			return user.authenticated ? user.id : null;
		}

		static void Answer(User user, Action<User> onSuccess, Action<Error> onError)
		{
			if (user == null)
				Fail(onError, ErrorCode.AccountNotFound, "No user linked to that account");
			else if (onSuccess != null)
				onSuccess(user);
		}

		static void Fail(Action<Error> onError, ErrorCode code, string description)
		{
			if (onError != null)
				onError(new Error { code = code, description = description });
		}

		public static partial class Authorizer
		{
			/// <summary>Logs the app in to the device's Facebook account.</summary>
			public static void FacebookLogin(Action onSuccess, Action<Error> onError)
			{
				if (!FB.Login())
					Fail(onError, ErrorCode.NotLoggedIn, "No Facebook account on the device");
				else if (onSuccess != null)
					onSuccess();
			}

			/// <summary>Signs in the user linked to the Facebook account the app is logged in with.</summary>
			public static void LoginWithFacebook(Action<User> onSuccess, Action<Error> onError)
			{
				SignIn(User.Find(user => user.facebookId, FB.UserId), onSuccess, onError);
			}

			public static void LoginWithGameCenter(Action<User> onSuccess, Action<Error> onError)
			{
				SignIn(User.Find(user => user.gameCenterId, SignedInId(UnityEngine.Social.localUser)), onSuccess, onError);
			}

			public static void LoginWithGoogle(Action<User> onSuccess, Action<Error> onError)
			{
				SignIn(User.Find(user => user.googleId, SignedInId(PlayGamesPlatform.Instance.localUser)), onSuccess, onError);
			}

			static void SignIn(User user, Action<User> onSuccess, Action<Error> onError)
			{
				if (user != null)
					localUser = user;
				Answer(user, onSuccess, onError);
			}
		}
	}
}
