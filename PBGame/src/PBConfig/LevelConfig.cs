/*
 * A protobuf config entry adding no members.
 */
using ProtoBuf;

namespace PBConfig
{
	[ProtoContract]
	public class LevelConfig : PBConfig
	{
	}
}
