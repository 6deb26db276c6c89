// Stand-in for UnityEngine.UI.Image and RawImage: hold the sprite or texture the game sets; nothing is drawn.
namespace UnityEngine.UI
{
	public class Image : Graphic
	{
		public Sprite sprite { get; set; }
		public float fillAmount { get; set; } = 1f;
		public bool preserveAspect { get; set; }
	}

	public class RawImage : Graphic
	{
		public Texture texture { get; set; }
	}
}
