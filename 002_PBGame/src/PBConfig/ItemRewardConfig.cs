using ProtoBuf;

namespace PBConfig
{
	[ProtoContract]
	public class ItemRewardConfig : PBConfig
	{
	}
}
