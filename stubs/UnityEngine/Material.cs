// Stand-in for UnityEngine's Material and Shader (the engine is not available here): a shader and a
// colour, kept, never drawn.
namespace UnityEngine
{
	public class Material : Object
	{
		public Shader shader { get; set; }
		public Color color { get; set; }

		public Material(Shader shader)
		{
			this.shader = shader;
			color = Color.white;
		}

		public Material(Material source)
		{
			name = source.name;
			shader = source.shader;
			color = source.color;
		}
	}

	public sealed class Shader : Object
	{
	}
}
