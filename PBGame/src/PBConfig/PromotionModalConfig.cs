/*
 * Record of an image name and an integer duration, under fields 1 and 2.
 */
using ProtoBuf;

namespace PBConfig
{
	[ProtoContract]
	public class PromotionModalConfig : PBConfig
	{
		[ProtoMember(1)] public string Image { get; set; }
		[ProtoMember(2)] public int Duration { get; set; }
	}
}
