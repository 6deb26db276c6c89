using System.Collections.Generic;
using ProtoBuf;

namespace PBConfig
{
	/// <summary>
	/// The player XP each upgrade level of a camera attribute gives.
	/// </summary>
	[ProtoContract]
	public class CameraConfig : PBConfig
	{
		[ProtoMember(1)] public IList<int> ZoomPlayerXP { get; set; }
		[ProtoMember(2)] public IList<int> StabilityPlayerXP { get; set; }
		[ProtoMember(3)] public IList<int> CapacityPlayerXP { get; set; }
	}
}
