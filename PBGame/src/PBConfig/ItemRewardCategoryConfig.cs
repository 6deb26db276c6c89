/*
 * A protobuf contract with nothing beyond PBConfig.
 */
using ProtoBuf;

namespace PBConfig
{
	[ProtoContract]
	public class ItemRewardCategoryConfig : PBConfig
	{
	}
}
