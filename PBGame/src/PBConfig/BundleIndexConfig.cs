using ProtoBuf;

namespace BundleIndex
{
	/// <summary>
	/// Keyed by asset file name: where the asset is downloaded from.
	/// </summary>
	[ProtoContract]
	public class BundleIndexConfig : PBConfig.PBConfig
	{
		[ProtoMember(1)] public string Url { get; set; }
	}
}
