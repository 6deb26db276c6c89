using ProtoBuf;

namespace PBConfig
{
	[ProtoContract]
	public class LockItemConfig : PBConfig
	{
	}
}
