using ProtoBuf;

namespace PBConfig
{
	[ProtoContract]
	public class BankConfig : PBConfig
	{
	}
}
