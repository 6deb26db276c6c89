using System.Collections.Generic;
using ProtoBuf;

namespace PBConfig
{
	/// <summary>
	/// RegularCapacity is indexed by the bank's upgrade level: the regular currency the player can
	/// hold.
	/// </summary>
	[ProtoContract]
	public class BankConfig : PBConfig, IBuildingConfig
	{
		[ProtoMember(1)] public string Name { get; set; }
		[ProtoMember(2)] public IList<int> RegularCapacity { get; set; }
	}
}
