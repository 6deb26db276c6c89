/*
 * A protobuf entry holding one player level, as field 1.
 */
using ProtoBuf;

namespace PBConfig
{
	[ProtoContract]
	public class DailySnapConfig : PBConfig
	{
		[ProtoMember(1)] public int PlayerLevel { get; set; }
	}
}
