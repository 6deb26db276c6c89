// Stand-in for the Spine runtime's Unity namespace (Spine.Unity). The game imports the namespace in
// its reward and store cells; their skeleton animations are scene data, so nothing of it is called.
namespace Spine.Unity
{
	public class SkeletonGraphic : UnityEngine.MonoBehaviour
	{
	}
}
