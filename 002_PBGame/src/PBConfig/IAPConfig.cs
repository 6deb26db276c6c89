using ProtoBuf;

namespace PBConfig
{
	[ProtoContract]
	public class IAPConfig : PBConfig
	{
	}
}
