/*
 * Record type with no members, so its records' fields are skipped when read.
 */
using ProtoBuf;

namespace PBConfig
{
	[ProtoContract]
	public class QuestConfig : PBConfig
	{
	}
}
