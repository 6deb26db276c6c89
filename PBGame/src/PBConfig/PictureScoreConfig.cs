/*
 * Memberless record type: fields stored in its records are dropped on reading.
 */
using ProtoBuf;

namespace PBConfig
{
	[ProtoContract]
	public class PictureScoreConfig : PBConfig
	{
	}
}
