using ProtoBuf;

namespace PBConfig
{
	[ProtoContract]
	public class SocialConfig : PBConfig
	{
	}
}
