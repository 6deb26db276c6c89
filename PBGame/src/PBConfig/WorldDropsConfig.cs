/*
 * Memberless record type: reading its records keeps none of their fields.
 */
using ProtoBuf;

namespace PBConfig
{
	[ProtoContract]
	public class WorldDropsConfig : PBConfig
	{
	}
}
