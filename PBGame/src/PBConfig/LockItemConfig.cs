using ProtoBuf;

namespace PBConfig
{
	/// <summary>
	/// One condition that locks a target (LockTargetType) at a level until it is met; Type is a
	/// LockItemType.
	/// </summary>
	[ProtoContract]
	public class LockItemConfig : PBConfig
	{
		[ProtoMember(1)] public string Target { get; set; }
		[ProtoMember(2)] public int TargetType { get; set; }
		[ProtoMember(3)] public string Level { get; set; }
		[ProtoMember(4)] public int Type { get; set; }
		[ProtoMember(5)] public string Value_1 { get; set; }
		[ProtoMember(6)] public string Value_2 { get; set; }
	}
}
