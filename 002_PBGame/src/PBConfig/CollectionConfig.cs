using ProtoBuf;

namespace PBConfig
{
	[ProtoContract]
	public class CollectionConfig : PBConfig
	{
	}
}
