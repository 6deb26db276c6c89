// Stand-in for the LoopScrollRect plug-in's vertical list: it holds its row count; rows are the
// plug-in's drawing and are not made here.
namespace UnityEngine.UI
{
	public class LoopVerticalScrollRect : MonoBehaviour
	{
		public int totalCount;

		public void RefillCells()
		{
		}

		/// <summary>Empties the list, as the plug-in does.</summary>
		public void ClearCells()
		{
			totalCount = 0;
		}
	}
}
