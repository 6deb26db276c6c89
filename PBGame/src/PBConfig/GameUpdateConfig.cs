/*
 * The update rules for one market: the minimum and latest version strings, the messages for a
 * forced and an optional update, the link to update from, and the names of loading screens.
 */
using System.Collections.Generic;
using ProtoBuf;

namespace PBConfig
{
	/// <summary>
	/// Keyed by market (PlatformUtil.GetPlatform).
	/// </summary>
	[ProtoContract]
	public class GameUpdateConfig : PBConfig
	{
		[ProtoMember(1)] public string MinRequiredVersion { get; set; }
		[ProtoMember(2)] public string LastVersion { get; set; }
		[ProtoMember(3)] public string ForceUpdateMessage { get; set; }
		[ProtoMember(4)] public string SimpleUpdateMessage { get; set; }
		[ProtoMember(5)] public string UpdateURL { get; set; }
		[ProtoMember(6)] public IList<string> LoadingScreens { get; set; }
	}
}
