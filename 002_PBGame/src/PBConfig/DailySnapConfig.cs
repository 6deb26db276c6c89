using ProtoBuf;

namespace PBConfig
{
	[ProtoContract]
	public class DailySnapConfig : PBConfig
	{
	}
}
