using System.Collections.Generic;
using ProtoBuf;

namespace PBConfig
{
	/// <summary>
	/// An animal's page in an exhibit's album: its place (Order) in the list, its slots' requirements,
	/// and per slot index its title, description, thumbnail, the level where it is photographed and
	/// its hint icons.
	/// </summary>
	[ProtoContract]
	public class CollectionConfig : PBConfig
	{
		[ProtoMember(1)] public string Uid { get; set; }
		[ProtoMember(2)] public string ExhibitUid { get; set; }
		[ProtoMember(3)] public string AnimalUid { get; set; }
		[ProtoMember(4)] public int Order { get; set; }
		[ProtoMember(5)] public string Description { get; set; }
		[ProtoMember(6)] public AnimalPreviewConfig Preview { get; set; }
		[ProtoMember(7)] public IList<SlotConfig> Slots { get; set; }
		[ProtoMember(8)] public IList<string> SlotTitles { get; set; }
		[ProtoMember(9)] public IList<string> SlotDescriptions { get; set; }
		[ProtoMember(10)] public IList<string> SlotThumbnails { get; set; }
		[ProtoMember(11)] public IList<string> SlotLevelUids { get; set; }
		[ProtoMember(12)] public IList<IconsConfig> SlotIcons { get; set; }
	}
}
