using ProtoBuf;

namespace PBConfig
{
	[ProtoContract]
	public class LobbyConfig : PBConfig, IBuildingConfig
	{
		[ProtoMember(1)] public string Name { get; set; }
	}
}
