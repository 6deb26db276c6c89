using ProtoBuf;

namespace PBConfig
{
	/// <summary>
	/// One record, "Museum": how many workers build or upgrade at once.
	/// </summary>
	[ProtoContract]
	public class MuseumConfig : PBConfig
	{
		[ProtoMember(1)] public int Workers { get; set; }
	}
}
