using ProtoBuf;

namespace PBConfig
{
	/// <summary>
	/// Friend gifts: the seconds before the same friend can be gifted again, and the most of each
	/// currency that gift rewards give in a day.
	/// </summary>
	[ProtoContract]
	public class SocialConfig : PBConfig
	{
		[ProtoMember(1)] public int CooldownTimeGifts { get; set; }
		[ProtoMember(2)] public int LimitPremiumPerDay { get; set; }
		[ProtoMember(3)] public int LimitCoinsPerDay { get; set; }
		[ProtoMember(4)] public int LimitTicketsPerDay { get; set; }
	}
}
