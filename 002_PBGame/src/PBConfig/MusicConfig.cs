using ProtoBuf;

namespace PBConfig
{
	[ProtoContract]
	public class MusicConfig : PBConfig
	{
	}
}
