using System.Collections.Generic;
using ProtoBuf;

namespace PBConfig
{
	/// <summary>
	/// An in-app purchase: its store product id, category and order in it, and what it gives. Type
	/// is an IAPManager.IAPType: an Amount of premium or regular currency, or a bundle whose Reward
	/// names each currency or resource with its amount. The store shows it when Visible; DiscountOfId
	/// names the offer whose price it cuts.
	/// </summary>
	[ProtoContract]
	public class IAPConfig : PBConfig
	{
		[ProtoMember(1)] public string Uid { get; set; }
		[ProtoMember(2)] public string GoogleId { get; set; }
		[ProtoMember(3)] public string Category { get; set; }
		[ProtoMember(4)] public int Order { get; set; }
		[ProtoMember(5)] public int Type { get; set; }
		[ProtoMember(6)] public int Amount { get; set; }
		[ProtoMember(7)] public IDictionary<string, string> Reward { get; set; }
		[ProtoMember(8)] public double PriceUSD { get; set; }
		[ProtoMember(9)] public bool Visible { get; set; }
		[ProtoMember(10)] public string Icon { get; set; }
		[ProtoMember(11)] public string DiscountOfId { get; set; }
		[ProtoMember(12)] public string SaleBadgeText { get; set; }
		[ProtoMember(13)] public string DealBadgeText { get; set; }
	}
}
