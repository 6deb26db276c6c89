/*
 * A protobuf contract with no members beyond PBConfig's.
 */
using ProtoBuf;

namespace PBConfig
{
	[ProtoContract]
	public class LocalNotificationConfig : PBConfig
	{
	}
}
