// Stand-in for Unity: renderers, Material, Sprite, Texture, Canvas, CanvasGroup and Animator (plain holders).

namespace UnityEngine
{
	/// <summary>
	/// Renderer bounds are centred on the transform and sized by its lossy x and y scale with zero
	/// depth, not measured from the mesh or sprite as in Unity.
	/// </summary>
	public class Renderer : Component
	{
		public Material material;

		public Bounds bounds { get { Vector3 s = transform.lossyScale; return new Bounds(transform.position, new Vector3(s.x, s.y, 0)); } }
	}

	public class SpriteRenderer : Renderer
	{
		public Sprite sprite;
		public Color color = Color.white;
	}

	public class MeshRenderer : Renderer
	{
	}

	public class LineRenderer : Renderer
	{
		Vector3[] positions = new Vector3[0];
		public int numCornerVertices, numCapVertices;
		public Color startColor = Color.white, endColor = Color.white;
		public float startWidth = 1, endWidth = 1;
		public bool useWorldSpace = true;

		public int positionCount
		{
			get { return positions.Length; }
			set { System.Array.Resize(ref positions, value); }
		}

		public void SetPositions(Vector3[] points) { for (int i = 0; i < points.Length && i < positions.Length; i++) positions[i] = points[i]; }
	}

	public class Material : Object
	{
	}

	public class Texture : Object
	{
	}

	public class Texture2D : Texture
	{
		static Texture2D white;

		public static Texture2D whiteTexture { get { return white ?? (white = new Texture2D { name = "white" }); } }
	}

	public class Sprite : Object
	{
		public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot) { return new Sprite(); }
	}

	public enum RenderMode { ScreenSpaceCamera = 1, WorldSpace = 2 }

	public class Canvas : Behaviour
	{
		public RenderMode renderMode;
		public Camera worldCamera;
	}

	public class CanvasGroup : Behaviour
	{
		public float alpha = 1;
	}

	public class RuntimeAnimatorController : Object
	{
	}

	public class Animator : Behaviour
	{
		public RuntimeAnimatorController runtimeAnimatorController;

		public void SetTrigger(string name) { }
	}
}
