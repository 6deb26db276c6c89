using System.Collections.Generic;
using ProtoBuf;

namespace PBConfig
{
	/// <summary>
	/// The animated model shown for an animal in the album: its prefab and animator controller, placed
	/// at Position, Rotation and Scale unless the animation state played sets its own.
	/// </summary>
	[ProtoContract]
	public class AnimalPreviewConfig
	{
		[ProtoMember(1)] public string Prefab { get; set; }
		[ProtoMember(2)] public string AnimController { get; set; }
		[ProtoMember(3)] public List<float> Position { get; set; }
		[ProtoMember(4)] public List<float> Rotation { get; set; }
		[ProtoMember(5)] public float Scale { get; set; }
		[ProtoMember(6)] public List<AnimalPreviewAnimationStateConfig> AnimStates { get; set; }
	}
}
