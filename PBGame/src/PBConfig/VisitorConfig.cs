/*
 * Record type declaring no members; fields in its records are skipped on reading.
 */
using ProtoBuf;

namespace PBConfig
{
	[ProtoContract]
	public class VisitorConfig : PBConfig
	{
	}
}
