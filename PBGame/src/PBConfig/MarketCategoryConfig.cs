/*
 * Memberless record type: any fields in its serialized records are skipped when read.
 */
using ProtoBuf;

namespace PBConfig
{
	[ProtoContract]
	public class MarketCategoryConfig : PBConfig
	{
	}
}
