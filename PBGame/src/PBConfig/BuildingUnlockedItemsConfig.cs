using System.Collections.Generic;
using ProtoBuf;

namespace PBConfig
{
	/// <summary>
	/// Keyed by "building uid_level": the items that building level unlocks.
	/// </summary>
	[ProtoContract]
	public class BuildingUnlockedItemsConfig : PBConfig
	{
		[ProtoMember(1)] public IList<string> Items { get; set; }
	}
}
