using ProtoBuf;

namespace PBConfig
{
	[ProtoContract]
	public class AdsConfig : PBConfig
	{
		[ProtoMember(1)] public string Predicate { get; set; }
	}
}
