using ProtoBuf;

namespace PBConfig
{
	[ProtoContract]
	public class LockReasonConfig : PBConfig
	{
	}
}
