/*
 * One named animation state of an album preview, with its own placement: float lists for Position
 * and Rotation and a single Scale factor.
 */
using System.Collections.Generic;
using ProtoBuf;

namespace PBConfig
{
	[ProtoContract]
	public class AnimalPreviewAnimationStateConfig
	{
		[ProtoMember(1)] public string Name { get; set; }
		[ProtoMember(2)] public List<float> Position { get; set; }
		[ProtoMember(3)] public List<float> Rotation { get; set; }
		[ProtoMember(4)] public float Scale { get; set; }
	}
}
