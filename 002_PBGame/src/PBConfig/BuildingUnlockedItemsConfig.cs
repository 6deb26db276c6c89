using ProtoBuf;

namespace PBConfig
{
	[ProtoContract]
	public class BuildingUnlockedItemsConfig : PBConfig
	{
	}
}
