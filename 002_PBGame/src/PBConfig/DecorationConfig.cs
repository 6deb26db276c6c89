using ProtoBuf;

namespace PBConfig
{
	[ProtoContract]
	public class DecorationConfig : PBConfig, IBuildingConfig
	{
		[ProtoMember(1)] public string Name { get; set; }
	}
}
