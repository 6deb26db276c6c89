using ProtoBuf;

namespace PBConfig
{
	[ProtoContract]
	public class ExhibitConfig : PBConfig
	{
	}
}
