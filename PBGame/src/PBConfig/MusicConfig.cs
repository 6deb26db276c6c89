using ProtoBuf;

namespace PBConfig
{
	/// <summary>
	/// Keyed by level name or track name: the music file to play and its volume.
	/// </summary>
	[ProtoContract]
	public class MusicConfig : PBConfig
	{
		[ProtoMember(1)] public string Filename { get; set; }
		[ProtoMember(2)] public float Volume { get; set; }
	}
}
