using ProtoBuf;

namespace PBConfig
{
	[ProtoContract]
	public class PopcornConfig : PBConfig
	{
	}
}
