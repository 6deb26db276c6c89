using ProtoBuf;

namespace PBConfig
{
	[ProtoContract]
	public class CameraConfig : PBConfig
	{
	}
}
