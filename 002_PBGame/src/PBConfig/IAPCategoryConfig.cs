using ProtoBuf;

namespace PBConfig
{
	[ProtoContract]
	public class IAPCategoryConfig : PBConfig
	{
	}
}
