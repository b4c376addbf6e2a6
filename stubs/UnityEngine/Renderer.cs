// Stand-in for UnityEngine's Renderer, MeshRenderer and TrailRenderer (the engine is not available
// here): nothing is drawn; enabled and the material are kept.
namespace UnityEngine
{
	public class Renderer : Component
	{
		[SerializeField]
		bool m_Enabled = true;
		[SerializeField]
		Material m_Material;
		bool ownMaterial;

		public bool enabled
		{
			get { return m_Enabled; }
			set { m_Enabled = value; }
		}

		/// <summary>This renderer's own material: the shared one is copied on first use.</summary>
		public Material material
		{
			get
			{
				if (!ownMaterial)
				{
					m_Material = m_Material ? new Material(m_Material) : new Material((Shader)null);
					ownMaterial = true;
				}
				return m_Material;
			}
		}
	}

	public class MeshRenderer : Renderer
	{
	}

	public class TrailRenderer : Renderer
	{
	}
}
