// Stand-in for the MinoVo service clients for analytics and ads: each keeps in memory what
// the game hands it; nothing is sent anywhere.
using System.Collections.Generic;
using UnityEngine;

namespace MinoVo
{
	public static class Analytics
	{
		public static string AppId { get; private set; }
		public static string UserId { get; private set; }

		public static void Init(string appId)
		{
			AppId = appId;
		}

		public static void SetUserId(string userId)
		{
			UserId = userId;
		}

		/// <summary>The product ids of the transactions logged, in order.</summary>
		public static List<string> Transactions { get; } = new List<string>();

		public static void LogTransaction(string productId, decimal amount, string currency, string receipt, string signature)
		{
			Transactions.Add(productId);
		}
	}

	public static partial class Ads
	{
		public static string AppKey { get; private set; }

		public static void Init(string appKey, int mode)
		{
			AppKey = appKey;
		}
	}
}
