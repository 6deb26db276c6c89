/*
 * A protobuf contract adding no members to PBConfig.
 */
using ProtoBuf;

namespace PBConfig
{
	[ProtoContract]
	public class EncounterToursConfig : PBConfig
	{
	}
}
