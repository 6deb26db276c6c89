using ProtoBuf;

namespace PBConfig
{
	[ProtoContract]
	public class AnimalConfig : PBConfig
	{
	}
}
