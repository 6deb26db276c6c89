using System.Collections.Generic;
using ProtoBuf;

namespace PBConfig
{
	/// <summary>
	/// An amount of each currency or resource to pay.
	/// </summary>
	[ProtoContract]
	public class Price
	{
		[ProtoMember(1)] public IDictionary<string, long> Currencies { get; set; }
	}
}
