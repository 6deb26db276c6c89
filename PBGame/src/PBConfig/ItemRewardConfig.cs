using System.Collections.Generic;
using ProtoBuf;

namespace PBConfig
{
	/// <summary>
	/// An item found on a tour of the level LevelUid. The ranges (low, high exclusive) give the
	/// currency, museum value and XP it is worth; CategoryUid "Artifact" and "GiftShopItem" are kept by
	/// the museum.
	/// </summary>
	[ProtoContract]
	public class ItemRewardConfig : PBConfig
	{
		[ProtoMember(1)] public string Uid { get; set; }
		[ProtoMember(2)] public string LevelUid { get; set; }
		[ProtoMember(3)] public string Name { get; set; }
		[ProtoMember(4)] public string Image { get; set; }
		[ProtoMember(5)] public string CategoryUid { get; set; }
		[ProtoMember(6)] public string CurrencyType { get; set; }
		[ProtoMember(7)] public IList<int> CurrencyAmount { get; set; }
		[ProtoMember(8)] public IList<int> MuseumValue { get; set; }
		[ProtoMember(9)] public IList<int> PlayerXP { get; set; }
	}
}
