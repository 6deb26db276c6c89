/*
 * Memberless record type: reading a record keeps none of its serialized fields.
 */
using ProtoBuf;

namespace PBConfig
{
	[ProtoContract]
	public class QuestCategoryConfig : PBConfig
	{
	}
}
