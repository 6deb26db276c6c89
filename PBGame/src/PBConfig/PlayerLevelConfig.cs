using System.Collections.Generic;
using ProtoBuf;

namespace PBConfig
{
	/// <summary>
	/// Keyed by level number: the total XP that reaches the level, and how much of each resource
	/// one premium buys there.
	/// </summary>
	[ProtoContract]
	public class PlayerLevelConfig : PBConfig
	{
		[ProtoMember(1)] public int Level { get; set; }
		[ProtoMember(2)] public long RequiredXP { get; set; }
		[ProtoMember(3)] public IDictionary<string, float> ExchangeRates { get; set; }
	}
}
