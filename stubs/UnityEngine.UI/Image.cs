// Stand-in for UnityEngine.UI.Image: holds the sprite the game sets; nothing is drawn.
namespace UnityEngine.UI
{
	public class Image : MonoBehaviour
	{
		public Sprite sprite { get; set; }

		protected virtual void Awake()
		{
		}

		protected virtual void OnEnable()
		{
		}
	}
}
