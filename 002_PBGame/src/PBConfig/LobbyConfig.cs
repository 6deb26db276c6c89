using ProtoBuf;

namespace PBConfig
{
	[ProtoContract]
	public class LobbyConfig : PBConfig
	{
	}
}
