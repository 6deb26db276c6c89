using ProtoBuf;

namespace PBConfig
{
	[ProtoContract]
	public class ShopConfig : PBConfig, IBuildingConfig
	{
		[ProtoMember(1)] public string Name { get; set; }
	}
}
