using ProtoBuf;

namespace PBConfig
{
	[ProtoContract]
	public class ExhibitConfig : PBConfig, IBuildingConfig
	{
		[ProtoMember(1)] public string Name { get; set; }
		[ProtoMember(2)] public string LevelName { get; set; }
	}
}
