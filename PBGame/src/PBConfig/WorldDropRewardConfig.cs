/*
 * Record type with no members, keeping nothing of its serialized records.
 */
using ProtoBuf;

namespace PBConfig
{
	[ProtoContract]
	public class WorldDropRewardConfig : PBConfig
	{
	}
}
