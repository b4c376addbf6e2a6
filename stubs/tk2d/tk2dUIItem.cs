// Stand-in for 2D Toolkit's tk2dUIItem (the renderer is not available here): a touch that begins on the
// object's collider (nothing in front) sends the down message to sendMessageTarget; when it ends, the up
// message, and the click message if it ended on the collider. The host can press it without a touch.
using UnityEngine;

public class tk2dUIItem : MonoBehaviour
{
	public GameObject sendMessageTarget;
	public string SendMessageOnDownMethodName = string.Empty;
	public string SendMessageOnUpMethodName = string.Empty;
	public string SendMessageOnClickMethodName = string.Empty;

	private int finger = -1;

	void Update()
	{
		bool endedOn;
		int change = tk2dTouch.Track(this, ref finger, out endedOn);
		if (change > 0)
			Send(SendMessageOnDownMethodName);
		else if (change < 0)
		{
			Send(SendMessageOnUpMethodName);
			if (endedOn)
				Send(SendMessageOnClickMethodName);
		}
	}

	/// <summary>Host only: a tap on the item (down, up, click messages), if its object is active.</summary>
	public void Press()
	{
		if (!gameObject.activeInHierarchy || !enabled)
		{
			Debug.Log("tk2dUIItem " + name + " is not active: not pressed");
			return;
		}
		Send(SendMessageOnDownMethodName);
		Send(SendMessageOnUpMethodName);
		Send(SendMessageOnClickMethodName);
	}

	void Send(string method)
	{
		if (sendMessageTarget != null && !string.IsNullOrEmpty(method))
			sendMessageTarget.SendMessage(method);
	}
}
