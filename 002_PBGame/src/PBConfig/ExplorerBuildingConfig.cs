using ProtoBuf;

namespace PBConfig
{
	[ProtoContract]
	public class ExplorerBuildingConfig : PBConfig, IBuildingConfig
	{
		[ProtoMember(1)] public string Name { get; set; }
	}
}
