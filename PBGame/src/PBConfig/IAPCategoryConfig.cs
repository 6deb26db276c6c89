using ProtoBuf;

namespace PBConfig
{
	/// <summary>
	/// A category of the store, keyed by the Category its purchases name.
	/// </summary>
	[ProtoContract]
	public class IAPCategoryConfig : PBConfig
	{
		[ProtoMember(1)] public int Order { get; set; }
		[ProtoMember(2)] public string Uid { get; set; }
		[ProtoMember(3)] public bool Visible { get; set; }
		[ProtoMember(4)] public string Title { get; set; }
		[ProtoMember(5)] public string Thumbnail { get; set; }
	}
}
