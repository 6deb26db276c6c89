using ProtoBuf;

namespace PBConfig
{
	[ProtoContract]
	public class ShopConfig : PBConfig
	{
	}
}
