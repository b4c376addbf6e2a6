// Stand-in for 2D Toolkit's tk2dSprite (the renderer is not available here): which sprite of which
// collection it shows, its scale and colour. Its bounds are the sprite's size times the scale; a blank
// sprite (no collection, or a name the collection lacks) has none. The host prints its sprite name.
using UnityEngine;

public class tk2dSprite : MonoBehaviour
{
	[SerializeField] private tk2dSpriteCollectionData collection;
	[SerializeField] private int _spriteId = -1;
	[SerializeField] private string _spriteName;
	[SerializeField] private Vector3 _scale = new Vector3(1f, 1f, 1f);
	[SerializeField] private Color _color = new Color(1f, 1f, 1f, 1f);

	public Vector3 scale { get { return _scale; } set { _scale = value; } }
	public Color color { get { return _color; } set { _color = value; } }

	/// <summary>Host only: the name last set (or the sprite's, when set by index); null when never set.</summary>
	public string spriteName { get { return _spriteName; } }

	public tk2dSpriteDefinition CurrentSprite
	{
		get { return collection != null ? collection.GetSpriteDefinition(_spriteId) : null; }
	}

	public void SetSprite(string name)
	{
		SetSprite(collection, name);
	}

	public void SetSprite(tk2dSpriteCollectionData c, string name)
	{
		collection = c;
		_spriteName = name;
		_spriteId = (c != null && name != null) ? c.GetSpriteIdByName(name, -1) : -1;
	}

	public void SetSprite(tk2dSpriteCollectionData c, int id)
	{
		collection = c;
		tk2dSpriteDefinition def = c != null ? c.GetSpriteDefinition(id) : null;
		_spriteId = def != null ? id : -1;
		_spriteName = def != null ? def.name : string.Empty + id;
	}

	/// <summary>In the sprite's own space: centred, the sprite's size times scale.</summary>
	public Bounds GetUntrimmedBounds()
	{
		tk2dSpriteDefinition def = CurrentSprite;
		if (def == null)
			return new Bounds(Vector3.zero, Vector3.zero);
		return new Bounds(Vector3.zero, new Vector3(Mathf.Abs(def.size.x * _scale.x), Mathf.Abs(def.size.y * _scale.y), 0f));
	}

	internal override string HostSprite()
	{
		return _spriteName;
	}
}
