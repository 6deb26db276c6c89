// Stand-in for UnityEngine.UI.Graphic, the base of the UI's drawn elements: holds the color and material;
// nothing is drawn.
namespace UnityEngine.UI
{
	public abstract class Graphic : MonoBehaviour
	{
		public Color color { get; set; } = Color.white;
		public Material material { get; set; }
		public RectTransform rectTransform { get { return transform as RectTransform; } }

		protected virtual void Awake()
		{
		}

		protected virtual void OnEnable()
		{
		}
	}
}
