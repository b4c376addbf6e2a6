using UnityEngine;

/// <summary>
/// One hidden item: either the item in the picture or the slot in the bottom panel that asks for
/// it. Both share the same HiddenObjectData, whose ho is the item in the picture.
/// </summary>
public class HiddenObject : MonoBehaviour
{
	public HiddenObjectData data;
	public tk2dSprite sprite;
	public bool isQuestObject;
	public ControllerGame controller;

	/// <summary>
	/// Slot of the text modes 3 and 4: shows the item's name.
	/// </summary>
	public tk2dTextMesh textName;
	/// <summary>
	/// Shows the item's number in debug select mode; without it the number goes before the name.
	/// </summary>
	public tk2dTextMesh textNumber;
	/// <summary>
	/// Effect left behind where a found item was; may be empty.
	/// </summary>
	public GameObject killPrefab;

	public bool hinted;

	private bool killed;

	void Awake()
	{
		if (sprite == null)
		{
			sprite = GetComponent<tk2dSprite>();
		}
	}

	/// <summary>
	/// The item is found: it swells and fades out of the picture, then is destroyed. The magnet
	/// stops pointing at it.
	/// </summary>
	public void Kill()
	{
		if (killed)
		{
			return;
		}
		killed = true;
		MagnetoSprite.Reset(transform);
		Effect(killPrefab);
		TweenScale ts = Utils.GetScale(gameObject);
		ts.style = UITweener.Style.Once;
		ts.method = UITweener.Method.EaseOut;
		ts.from = transform.localScale;
		ts.to = transform.localScale * 1.5f;
		ts.duration = 0.5f;
		ts.Play(true);
		ts.Reset();
		TweenAlpha ta = TweenAlpha.Create(gameObject);
		ta.fromAlpha = 1f;
		ta.toAlpha = 0f;
		ta.duration = 0.5f;
		ta.Play();
		Destroy(gameObject, 1f);
	}

	/// <summary>
	/// Mode 3 shows the name as it is; mode 4 shows its letters scrambled within each word.
	/// </summary>
	public void SetText(string text, bool scrambled)
	{
		if (textName == null)
		{
			return;
		}
		textName.text = scrambled ? Scramble(text) : text;
		textName.Commit();
	}

	public void ShowNumbers(string name)
	{
		if (textNumber != null)
		{
			textNumber.text = name;
			textNumber.Commit();
		}
		else if (textName != null)
		{
			textName.text = name + ". " + textName.text;
			textName.Commit();
		}
	}

	/// <summary>
	/// The fairy has reached the item: it keeps pulsing so the player sees where it is.
	/// </summary>
	public void Hint1()
	{
		if (killed || hinted)
		{
			return;
		}
		hinted = true;
		TweenScale ts = Utils.GetScale(gameObject);
		ts.style = UITweener.Style.PingPong;
		ts.method = UITweener.Method.EaseInOut;
		ts.from = transform.localScale;
		ts.to = transform.localScale * 1.2f;
		ts.duration = 0.5f;
		ts.Play(true);
		ts.Reset();
	}

	/// <summary>
	/// Dynamite: an explosion where the item is, and the item leaves as found.
	/// </summary>
	public void Hint3(GameObject explosionPrefab)
	{
		if (killed)
		{
			return;
		}
		Effect(explosionPrefab);
		Kill();
	}

	/// <summary>
	/// A copy of prefab (when set) in front of the item, gone after two seconds.
	/// </summary>
	private void Effect(GameObject prefab)
	{
		if (prefab == null)
		{
			return;
		}
		GameObject effect = (GameObject)Instantiate(prefab);
		effect.transform.parent = transform.parent;
		Vector3 position = transform.localPosition;
		position.z -= 20f;
		effect.transform.localPosition = position;
		Destroy(effect, 2f);
	}

	/// <summary>
	/// Half the larger side of the sprite, at least 50, so the fairy circles the item and not its
	/// centre.
	/// </summary>
	public float GetRadius()
	{
		float radius = 0f;
		if (sprite != null)
		{
			Bounds bounds = sprite.GetUntrimmedBounds();
			radius = Mathf.Max(bounds.size.x, bounds.size.y) / 2f;
		}
		return Mathf.Max(radius, 50f);
	}

	/// <summary>
	/// Debug select: the item counts as found without a tap in the picture, and leaves it.
	/// </summary>
	public void DebugOn(ControllerGame controller, HiddenObject slot)
	{
		controller.RemoveTestHO(slot);
		Kill();
	}

	/// <summary>
	/// The slot's button: it is only pressable in debug select mode, when ControllerGame enables
	/// the slot's collider.
	/// </summary>
	public void OnClick()
	{
		if (controller == null || data == null || collider == null || !collider.enabled)
		{
			return;
		}
		controller.OnClickObject(this);
	}

	/// <summary>
	/// Shuffles the letters of each word, keeping spaces where they are. A word whose letters can
	/// be moved always comes out different.
	/// </summary>
	private static string Scramble(string text)
	{
		if (string.IsNullOrEmpty(text))
		{
			return text;
		}
		string[] words = text.Split(' ');
		for (int w = 0; w < words.Length; w++)
		{
			char[] letters = words[w].ToCharArray();
			bool movable = false;
			for (int i = 1; i < letters.Length; i++)
			{
				if (letters[i] != letters[0])
				{
					movable = true;
				}
			}
			if (!movable)
			{
				continue;
			}
			string original = words[w];
			string shuffled = original;
			while (shuffled == original)
			{
				for (int i = letters.Length - 1; i > 0; i--)
				{
					int j = Random.Range(0, i + 1);
					char c = letters[i];
					letters[i] = letters[j];
					letters[j] = c;
				}
				shuffled = new string(letters);
			}
			words[w] = shuffled;
		}
		return string.Join(" ", words);
	}
}
