using ProtoBuf;

namespace PBConfig
{
	[ProtoContract]
	public class IslandConfig : PBConfig
	{
	}
}
