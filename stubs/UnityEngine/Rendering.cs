// Stand-in for the Unity engine: renderers, TextMesh, ParticleSystem and RenderSettings (state only, nothing is drawn).
namespace UnityEngine
{
	public class Renderer : Component
	{
		Material shared;
		int owner;  // the instance id of the renderer that owns `shared` as its own copy; 0: shared
		bool owned => owner == GetInstanceID();

		public bool enabled { get; set; } = true;
		public string sortingLayerName { get; set; } = "Default";
		public int sortingOrder { get; set; }
		public Material sharedMaterial { get => shared; set { shared = value; owner = 0; } }
		// The renderer's own instance, copied from the shared material on first use.
		public Material material
		{
			get
			{
				if (!owned)
				{
					shared = shared == null ? new Material() : new Material(shared) { name = shared.name + " (Instance)" };
					owner = GetInstanceID();
				}
				return shared;
			}
			set { shared = value; owner = value != null ? GetInstanceID() : 0; }
		}
	}

	public class MeshRenderer : Renderer { }

	public class ParticleSystemRenderer : Renderer { }

	public class SpriteRenderer : Renderer
	{
		public Sprite sprite { get; set; }
		public Color color { get; set; } = Color.white;
	}

	public class TextMesh : Component
	{
		public string text { get; set; } = "";
		public float characterSize { get; set; } = 1f;
		public Font font { get; set; }
		public Color color { get; set; } = Color.white;
	}

	public class ParticleSystem : Component
	{
		public Color startColor { get; set; } = Color.white;
	}

	public static class RenderSettings
	{
		public static Color ambientLight { get; set; } = new Color(0.2f, 0.2f, 0.2f, 1f);
	}
}
