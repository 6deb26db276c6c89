using ProtoBuf;

namespace PBConfig
{
	/// <summary>
	/// What the client keeps about a cached config table: the hash the server sent with it.
	/// </summary>
	[ProtoContract]
	public class PBConfigMetadata
	{
		[ProtoMember(1)] public string Hash { get; set; }
	}
}
