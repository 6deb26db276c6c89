/*
 * A protobuf config entry with no members beyond PBConfig's.
 */
using ProtoBuf;

namespace PBConfig
{
	[ProtoContract]
	public class CameraIslandConfig : PBConfig
	{
	}
}
