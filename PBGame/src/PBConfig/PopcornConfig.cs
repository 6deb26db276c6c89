/*
 * Record type holding a single serialized value, a player level number.
 */
using ProtoBuf;

namespace PBConfig
{
	[ProtoContract]
	public class PopcornConfig : PBConfig
	{
		[ProtoMember(1)] public int PlayerLevel { get; set; }
	}
}
