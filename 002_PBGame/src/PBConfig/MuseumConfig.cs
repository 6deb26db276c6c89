using ProtoBuf;

namespace PBConfig
{
	[ProtoContract]
	public class MuseumConfig : PBConfig
	{
	}
}
