using ProtoBuf;

namespace PBConfig
{
	/// <summary>
	/// A list, not a keyed table: the files to download, each with its priority (0 always).
	/// </summary>
	[ProtoContract]
	public class RequiredFilesConfig2 : PBConfig
	{
		[ProtoMember(1)] public string Filename { get; set; }
		[ProtoMember(2)] public int Priority { get; set; }
	}
}
