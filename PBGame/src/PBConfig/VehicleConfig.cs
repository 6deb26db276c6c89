/*
 * Memberless record type: any serialized fields of its records are dropped.
 */
using ProtoBuf;

namespace PBConfig
{
	[ProtoContract]
	public class VehicleConfig : PBConfig
	{
	}
}
