/*
 * A protobuf config entry with nothing beyond PBConfig.
 */
using ProtoBuf;

namespace PBConfig
{
	[ProtoContract]
	public class DialogConfig : PBConfig
	{
	}
}
