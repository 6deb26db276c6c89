/*
 * A protobuf contract with no members of its own.
 */
using ProtoBuf;

namespace PBConfig
{
	[ProtoContract]
	public class DailySnapWeightsConfig : PBConfig
	{
	}
}
