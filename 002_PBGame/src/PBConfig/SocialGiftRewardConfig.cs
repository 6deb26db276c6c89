using ProtoBuf;

namespace PBConfig
{
	[ProtoContract]
	public class SocialGiftRewardConfig : PBConfig
	{
	}
}
