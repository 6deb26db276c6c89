using ProtoBuf;

namespace PBConfig
{
	[ProtoContract]
	public class DecorationConfig : PBConfig
	{
	}
}
