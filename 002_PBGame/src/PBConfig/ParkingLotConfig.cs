using ProtoBuf;

namespace PBConfig
{
	[ProtoContract]
	public class ParkingLotConfig : PBConfig, IBuildingConfig
	{
		[ProtoMember(1)] public string Name { get; set; }
	}
}
