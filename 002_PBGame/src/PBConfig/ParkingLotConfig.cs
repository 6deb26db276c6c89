using ProtoBuf;

namespace PBConfig
{
	[ProtoContract]
	public class ParkingLotConfig : PBConfig
	{
	}
}
