using ProtoBuf;

namespace PBConfig
{
	[ProtoContract]
	public class ExplorerBuildingConfig : PBConfig
	{
	}
}
