/*
 * A protobuf contract that declares nothing beyond what PBConfig gives.
 */
using ProtoBuf;

namespace PBConfig
{
	[ProtoContract]
	public class DailySnapCategoryConfig : PBConfig
	{
	}
}
