using ProtoBuf;

namespace PBConfig
{
	/// <summary>
	/// Names the localized reason text of a LockItemType.
	/// </summary>
	[ProtoContract]
	public class LockReasonConfig : PBConfig
	{
		[ProtoMember(1)] public string Uid { get; set; }
		[ProtoMember(2)] public int Type { get; set; }
	}
}
