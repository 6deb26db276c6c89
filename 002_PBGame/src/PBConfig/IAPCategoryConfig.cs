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
	}
}
