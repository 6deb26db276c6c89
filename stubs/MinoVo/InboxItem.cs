// Part of the MinoVo social platform stand-in (Social.cs): the friendship-box inbox's items, each
// holding what the platform sent (its id, kind, texts and data).
using System.Collections.Generic;

namespace MinoVo
{
	public static partial class Social
	{
		public enum InboxType
		{
			NOTIFICATION,
			FRIENDSHIP_BOX_REQUEST_SENT,
			FRIENDSHIP_BOX_REQUEST_RECEIVED,
			FRIENDSHIP_BOX_ACCEPTED,
			FRIENDSHIP_BOX_CLAIMED
		}

		public class InboxItem
		{
			public string Id { get; set; }
			public InboxType Type { get; set; }
			public string Title { get; set; }
			public string Message { get; set; }
			public Dictionary<string, string> Data { get; set; }
		}
	}
}
