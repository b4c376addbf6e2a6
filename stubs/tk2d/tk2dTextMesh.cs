// Stand-in for 2D Toolkit's tk2dTextMesh (the renderer is not available here): a text with a colour and
// scale. The host prints its text.
using UnityEngine;

public class tk2dTextMesh : MonoBehaviour
{
	[SerializeField] private string _text = string.Empty;
	[SerializeField] private Color _color = new Color(1f, 1f, 1f, 1f);
	[SerializeField] private Vector3 _scale = new Vector3(1f, 1f, 1f);

	public string text { get { return _text; } set { _text = value; } }
	public Color color { get { return _color; } set { _color = value; } }
	public Vector3 scale { get { return _scale; } set { _scale = value; } }

	/// <summary>Builds the mesh from the text; nothing is drawn here.</summary>
	public void Commit()
	{
	}

	internal override string HostText()
	{
		return _text;
	}
}
