/*
 * A protobuf config entry adding no members to PBConfig.
 */
using ProtoBuf;

namespace PBConfig
{
	[ProtoContract]
	public class DailySnapPrizeConfig : PBConfig
	{
	}
}
