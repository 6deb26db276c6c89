using ProtoBuf;

namespace PBConfig
{
	[ProtoContract]
	public class PlayerLevelConfig : PBConfig
	{
	}
}
