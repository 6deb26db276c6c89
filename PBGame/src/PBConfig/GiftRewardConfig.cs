/*
 * A protobuf config entry with no members of its own.
 */
using ProtoBuf;

namespace PBConfig
{
	[ProtoContract]
	public class GiftRewardConfig : PBConfig
	{
	}
}
