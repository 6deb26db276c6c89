/*
 * The explorer building's config: the IBuildingConfig members plus a PlayerXP list. Protobuf field
 * numbers are matched per contract, so these need not line up with any other building's numbers.
 */
using System.Collections.Generic;
using ProtoBuf;

namespace PBConfig
{
	[ProtoContract]
	public class ExplorerBuildingConfig : PBConfig, IBuildingConfig
	{
		[ProtoMember(1)] public string Name { get; set; }
		[ProtoMember(2)] public string Uid { get; set; }
		[ProtoMember(3)] public string Island { get; set; }
		[ProtoMember(4)] public IList<string> Prefabs { get; set; }
		[ProtoMember(5)] public IList<Price> UpgradePrices { get; set; }
		[ProtoMember(6)] public IList<int> UpgradeTimes { get; set; }
		[ProtoMember(7)] public IList<long> MuseumValues { get; set; }
		/// <summary>
		/// PlayerXP is an extra list numbered 8, after MuseumValues; IBuildingConfig does not
		/// expose it, so readers need the concrete type.
		/// </summary>
		[ProtoMember(8)] public IList<int> PlayerXP { get; set; }
		[ProtoMember(9)] public IList<string> UpgradeThumbnails { get; set; }
		[ProtoMember(10)] public IList<string> CompleteFlavorText { get; set; }
		[ProtoMember(11)] public IList<IconsConfig> UnlockIcons { get; set; }
	}
}
