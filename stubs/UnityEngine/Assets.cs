// Stand-in for Unity's art assets (Font, Sprite, Texture): Resources.Load gives blank ones named after
// their path; nothing is drawn.
namespace UnityEngine
{
	public sealed class Font : Object
	{
		/// <summary>The font family names the asset was imported from.</summary>
		public string[] fontNames { get; set; }
	}

	public sealed class Sprite : Object
	{
	}

	public class Texture : Object
	{
	}
}
