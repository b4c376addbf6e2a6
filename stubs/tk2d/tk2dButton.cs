// Stand-in for 2D Toolkit's tk2dButton (the renderer is not available here): a touch that begins on the
// object's collider (nothing in front) is a down; when it ends, an up, and if it ended on the collider
// the button sends messageName to targetObject. The host can press it without a touch.
using UnityEngine;

public class tk2dButton : MonoBehaviour
{
	public delegate void ButtonHandlerDelegate(tk2dButton source);

	public event ButtonHandlerDelegate ButtonDownEvent;
	public event ButtonHandlerDelegate ButtonUpEvent;

	public GameObject targetObject;
	public string messageName = string.Empty;

	private int finger = -1;

	void Update()
	{
		bool endedOn;
		int change = tk2dTouch.Track(this, ref finger, out endedOn);
		if (change > 0)
			FireDown();
		else if (change < 0)
			FireUp(endedOn);
	}

	/// <summary>Host only: a tap on the button (down, up, message), if its object is active.</summary>
	public void Press()
	{
		if (!gameObject.activeInHierarchy || !enabled)
		{
			Debug.Log("tk2dButton " + name + " is not active: not pressed");
			return;
		}
		Down();
		Up();
	}

	/// <summary>Host only: the finger goes down on the button.</summary>
	public void Down()
	{
		FireDown();
	}

	/// <summary>Host only: the finger lifts on the button (up, then the message).</summary>
	public void Up()
	{
		FireUp(true);
	}

	void FireDown()
	{
		if (ButtonDownEvent != null)
			ButtonDownEvent(this);
	}

	void FireUp(bool click)
	{
		if (ButtonUpEvent != null)
			ButtonUpEvent(this);
		if (click && targetObject != null && !string.IsNullOrEmpty(messageName))
			targetObject.SendMessage(messageName);
	}
}
