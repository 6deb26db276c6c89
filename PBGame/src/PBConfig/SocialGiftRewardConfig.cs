using System.Collections.Generic;
using ProtoBuf;

namespace PBConfig
{
	/// <summary>
	/// A friend gift's reward from a player level on: the weight of each currency and its range
	/// (first value up to the second, exclusive). "default" is the fallback.
	/// </summary>
	[ProtoContract]
	public class SocialGiftRewardConfig : PBConfig
	{
		[ProtoMember(1)] public string Uid { get; set; }
		[ProtoMember(2)] public int PlayerLevel { get; set; }
		[ProtoMember(3)] public int PremiumWeight { get; set; }
		[ProtoMember(4)] public int TicketsWeight { get; set; }
		[ProtoMember(5)] public int RegularWeight { get; set; }
		[ProtoMember(6)] public IList<float> Premium { get; set; }
		[ProtoMember(7)] public IList<int> Tickets { get; set; }
		[ProtoMember(8)] public IList<float> Regular { get; set; }
	}
}
