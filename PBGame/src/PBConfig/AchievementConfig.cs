/*
 * A protobuf contract that adds no members of its own to PBConfig.
 */
using ProtoBuf;

namespace PBConfig
{
	[ProtoContract]
	public class AchievementConfig : PBConfig
	{
	}
}
