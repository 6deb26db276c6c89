using ProtoBuf;

namespace PBConfig
{
	[ProtoContract]
	public class LabConfig : PBConfig
	{
	}
}
