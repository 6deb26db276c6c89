using System.Collections.Generic;

namespace PBConfig
{
	/// <summary>
	/// What the config of every kind of building has. The lists are indexed by upgrade level: the
	/// model shown and the museum value added at each level (level 0 is the empty plot), and the price
	/// and seconds of the step from each level to the next. Island names the island the building
	/// stands on; none is the museum's own. Also indexed by upgrade level: the upgrade window's
	/// thumbnail and the icons of what the next level unlocks; the text shown when a level is complete
	/// is indexed by level less one.
	/// </summary>
	public interface IBuildingConfig
	{
		string Uid { get; }
		string Name { get; }
		string Island { get; }
		IList<string> Prefabs { get; }
		IList<Price> UpgradePrices { get; }
		IList<int> UpgradeTimes { get; }
		IList<long> MuseumValues { get; }
		IList<string> UpgradeThumbnails { get; }
		IList<string> CompleteFlavorText { get; }
		IList<IconsConfig> UnlockIcons { get; }
	}
}
