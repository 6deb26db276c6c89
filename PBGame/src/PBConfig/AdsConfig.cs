using ProtoBuf;

namespace PBConfig
{
	/// <summary>
	/// The rewards for watching a video in the upgrade window: a percentage of the missing coins, or of
	/// the upgrade time (capped, in minutes).
	/// </summary>
	[ProtoContract]
	public class AdsConfig : PBConfig
	{
		[ProtoMember(1)] public int UpgradeCoinsRewardPercentageVideo { get; set; }
		[ProtoMember(2)] public int UpgradeTimeRewardPercentageVideo { get; set; }
		[ProtoMember(3)] public int MaxUpgradeTimeMinutesRewardVideo { get; set; }
		[ProtoMember(4)] public string Predicate { get; set; }
	}
}
