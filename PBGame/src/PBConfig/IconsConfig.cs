using System.Collections.Generic;
using ProtoBuf;

namespace PBConfig
{
	/// <summary>
	/// A list of icon names: what a building level unlocks, or the hints of an album slot.
	/// </summary>
	[ProtoContract]
	public class IconsConfig
	{
		[ProtoMember(1)] public List<string> Icons { get; set; }
	}
}
