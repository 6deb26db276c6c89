// Part of the MinoVo social platform stand-in (Social.cs): leaderboards and friends. A user's
// statistics are those last posted for them; a board lists users by one statistic, highest first:
// the global board every user holding it, the friends board the signed-in user and their friends.
using System;
using System.Collections.Generic;
using System.Linq;

namespace MinoVo
{
	public static partial class Social
	{
		public enum LeaderboardType
		{
			Global,
			Friends
		}

		public class LeaderboardPlayerStats
		{
			public User user;
			public Dictionary<string, int> stats;
			/// <summary>1 for the top of the board.</summary>
			public int position;
		}

		public static class Friends
		{
			internal static readonly Dictionary<string, HashSet<string>> friendIds = new Dictionary<string, HashSet<string>>();

			/// <summary>Makes the signed-in user and the given user friends of each other.</summary>
			public static void Add(string playFabId, Action onSuccess, Action<Error> onError)
			{
				if (!Inbox.SignedIn(onError))
					return;
				Of(localUser.playFabId).Add(playFabId);
				Of(playFabId).Add(localUser.playFabId);
				if (onSuccess != null)
					onSuccess();
			}

			internal static HashSet<string> Of(string playFabId)
			{
				HashSet<string> ids;
				if (!friendIds.TryGetValue(playFabId, out ids))
					friendIds[playFabId] = ids = new HashSet<string>();
				return ids;
			}
		}

		public static class Leaderboards
		{
			static readonly Dictionary<string, Dictionary<string, int>> statistics = new Dictionary<string, Dictionary<string, int>>();

			/// <summary>Posts the signed-in user's statistics, each replacing the value posted before.</summary>
			public static void UpdatePlayerStatistics(Dictionary<string, int> stats, Action onSuccess, Action<Error> onError)
			{
				if (!Inbox.SignedIn(onError))
					return;
				Dictionary<string, int> own;
				if (!statistics.TryGetValue(localUser.playFabId, out own))
					statistics[localUser.playFabId] = own = new Dictionary<string, int>();
				foreach (var stat in stats)
					own[stat.Key] = stat.Value;
				if (onSuccess != null)
					onSuccess();
			}

			public static void GetLeaderboard(LeaderboardType type, string statisticName, Action<List<LeaderboardPlayerStats>> onSuccess, Action<Error> onError)
			{
				if (!Inbox.SignedIn(onError))
					return;
				HashSet<string> friends = Friends.Of(localUser.playFabId);
				var board = Authorizer.users.Values
					.Where(user => statistics.ContainsKey(user.playFabId) && statistics[user.playFabId].ContainsKey(statisticName))
					.Where(user => type == LeaderboardType.Global || user.playFabId == localUser.playFabId || friends.Contains(user.playFabId))
					.Select(user => new LeaderboardPlayerStats { user = user, stats = new Dictionary<string, int>(statistics[user.playFabId]) })
					.OrderByDescending(entry => entry.stats[statisticName])
					.ToList();
				for (int i = 0; i < board.Count; i++)
					board[i].position = i + 1;
				if (onSuccess != null)
					onSuccess(board);
			}
		}
	}
}
