using ProtoBuf;

namespace PBConfig
{
	[ProtoContract]
	public class LabConfig : PBConfig, IBuildingConfig
	{
		[ProtoMember(1)] public string Name { get; set; }
	}
}
