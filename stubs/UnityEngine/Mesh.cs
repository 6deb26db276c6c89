// Stand-in for Unity's mesh and rendering components (Mesh, MeshFilter, Renderer, MeshRenderer, Material):
// they hold the values the game gives them; nothing is drawn.
namespace UnityEngine
{
	public sealed class Mesh : Object
	{
		public Vector3[] vertices { get; set; }
		public Vector2[] uv { get; set; }
		public int[] triangles { get; set; }
	}

	public sealed class MeshFilter : Component
	{
		public Mesh mesh { get; set; }
	}

	public class Renderer : Component
	{
		public Material sharedMaterial { get; set; }
	}

	public class MeshRenderer : Renderer
	{
	}

	public class Material : Object
	{
		public Color color { get; set; } = Color.white;
		public Vector2 mainTextureOffset { get; set; }
	}
}
