/*
 * Record type without members; serialized fields of its records are not kept.
 */
using ProtoBuf;

namespace PBConfig
{
	[ProtoContract]
	public class PromotionButtonConfig : PBConfig
	{
	}
}
