// Stand-in for UnityEngine.UI.Text: holds the text and font values the game sets; nothing is drawn.
namespace UnityEngine.UI
{
	public class Text : Graphic
	{
		public string text { get; set; } = string.Empty;
		public Font font { get; set; }
		public int fontSize { get; set; } = 14;
		public int resizeTextMaxSize { get; set; } = 40;
	}
}
