/*
 * Record type with no members, so reading a record keeps none of its fields.
 */
using ProtoBuf;

namespace PBConfig
{
	[ProtoContract]
	public class MarketConfig : PBConfig
	{
	}
}
