/*
 * A protobuf entry giving an island's uid and a player XP value.
 */
using ProtoBuf;

namespace PBConfig
{
	[ProtoContract]
	public class IslandConfig : PBConfig
	{
		[ProtoMember(1)] public int PlayerXP { get; set; }
		[ProtoMember(2)] public string Uid { get; set; }
	}
}
