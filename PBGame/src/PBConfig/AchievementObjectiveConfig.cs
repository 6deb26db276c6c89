/*
 * A protobuf contract carrying one value, the player XP, as field 1.
 */
using ProtoBuf;

namespace PBConfig
{
	[ProtoContract]
	public class AchievementObjectiveConfig
	{
		[ProtoMember(1)] public int PlayerXP { get; set; }
	}
}
