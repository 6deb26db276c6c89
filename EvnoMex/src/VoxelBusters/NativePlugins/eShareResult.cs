/*
 * Enumerates share results: CLOSED, or the target used, such as MAIL or TWITTER.
 */
namespace VoxelBusters.NativePlugins
{
	public enum eShareResult
	{
		CLOSED, 
		MESSAGE, 
		MAIL,
		FB,
		TWITTER,
		CAMERA_ROLL
	}
}
