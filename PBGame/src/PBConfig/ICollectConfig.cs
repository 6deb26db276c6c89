using System.Collections.Generic;

namespace PBConfig
{
	/// <summary>
	/// A building that earns: indexed by upgrade level less one, the regular currency it holds when
	/// full and the minutes it takes to fill.
	/// </summary>
	public interface ICollectConfig
	{
		IList<long> CollectAmounts { get; }
		IList<float> CollectTimes { get; }
	}
}
