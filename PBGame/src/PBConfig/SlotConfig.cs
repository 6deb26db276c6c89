using ProtoBuf;

namespace PBConfig
{
	/// <summary>
	/// One requirement of an album slot: Slot is the slot's index. A slot shows in the album while one
	/// of its requirements is Visible.
	/// </summary>
	[ProtoContract]
	public class SlotConfig
	{
		[ProtoMember(1)] public int Slot { get; set; }
		[ProtoMember(2)] public bool Visible { get; set; }
	}
}
