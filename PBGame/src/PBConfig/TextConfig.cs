using ProtoBuf;

namespace PBConfig
{
	/// <summary>
	/// One table per language, named "TextConfig" plus the language's ISO code, keyed by text id.
	/// </summary>
	[ProtoContract]
	public class TextConfig : PBConfig
	{
		[ProtoMember(1)] public string Text { get; set; }
	}
}
