/*
 * Declares the single method a singleton type exposes for forced teardown.
 */
namespace VoxelBusters.DesignPatterns
{
	public interface ISingleton
	{
		void ForciblyDestroy();
	}
}
