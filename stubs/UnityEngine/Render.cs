// Stand-in for the Unity 4 engine's rendering parts (UnityEngine) that the game touches: GUITexture
// (a screen rectangle with a hit test), Mesh and MeshFilter (vertices and colours), Renderer and
// Material (a colour), ParticleSystem and the legacy ParticleEmitter (their numbers only). Nothing
// is drawn.
using System.Linq;

namespace UnityEngine
{
	public class GUITexture : Behaviour
	{
		public Rect pixelInset = new Rect(0, 0, 100, 100);
		public bool HitTest(Vector3 screenPosition) { return pixelInset.Contains(screenPosition); }
	}

	public class Mesh : Object
	{
		public Vector3[] vertices = new Vector3[0];
		public Color[] colors = new Color[0];
	}

	public class MeshFilter : Component
	{
		public Mesh sharedMesh;
		Mesh instance;
		/// <summary>This filter's own copy of the shared mesh, made on first use.</summary>
		public Mesh mesh
		{
			get
			{
				if (instance == null) instance = new Mesh { vertices = sharedMesh == null ? new Vector3[0] : sharedMesh.vertices.ToArray(), colors = sharedMesh == null ? new Color[0] : sharedMesh.colors.ToArray() };
				return instance;
			}
		}
	}

	public class Material : Object
	{
		public Color color = new Color(1, 1, 1);
	}

	public class Renderer : Component
	{
		Material instance;
		/// <summary>This renderer's own material, made on first use.</summary>
		public Material material { get { return instance ?? (instance = new Material()); } }
	}

	public class ParticleSystem : Component
	{
		public float emissionRate = 10;
	}

	public class ParticleEmitter : Component
	{
		public float minSize, maxSize, angularVelocity, rndAngularVelocity;
		public Vector3 worldVelocity, localVelocity, rndVelocity;
	}
}
