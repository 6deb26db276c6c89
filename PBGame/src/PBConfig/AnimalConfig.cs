/*
 * A protobuf config entry holding only an animal's name, as field 1.
 */
using ProtoBuf;

namespace PBConfig
{
	[ProtoContract]
	public class AnimalConfig : PBConfig
	{
		[ProtoMember(1)] public string Name { get; set; }
	}
}
