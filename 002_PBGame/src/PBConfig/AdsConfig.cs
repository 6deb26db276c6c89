using ProtoBuf;

namespace PBConfig
{
	[ProtoContract]
	public class AdsConfig : PBConfig
	{
	}
}
