using ProtoBuf;

namespace PBConfig
{
	[ProtoContract]
	public class LevelUnlockedItemsConfig : PBConfig
	{
	}
}
