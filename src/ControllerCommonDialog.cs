using UnityEngine;

/// <summary>
/// Plain dialog of the mini-game scenes (the completion and loading dialogs, help and options).
/// The scene keeps it inactive until Show. Once it has been shown, it sends message to target
/// when both are set: the loading dialog is how ControllerMiniGame leaves or restarts the scene.
/// </summary>
public class ControllerCommonDialog : MonoBehaviour
{
	public GameObject window;
	public GameObject target;
	public string message;
	public bool isVisible = false;

	private float duration = 0.3f;
	private float shownTime;
	private bool sent;
	private Scaler scaler = new Scaler();

	public void Show()
	{
		gameObject.SetActive(true);
		isVisible = true;
		sent = false;
		shownTime = 0f;

		if (window != null)
		{
			// The window grows from a quarter of its scale, as the map's dialogs do.
			scaler.Set(window.transform.localScale);
			TweenScale tw = window.GetComponent<TweenScale>();
			if (tw == null)
			{
				tw = window.AddComponent<TweenScale>();
			}
			tw.Reset();
			tw.duration = duration;
			tw.method = UITweener.Method.EaseInOut;
			tw.from = new Vector3(scaler.x * 0.25f, scaler.y * 0.25f, 1f);
			tw.to = new Vector3(scaler.x, scaler.y, 1f);
			window.transform.localScale = tw.from;
			tw.Play(true);
		}
	}

	public void Hide()
	{
		isVisible = false;
		gameObject.SetActive(false);
	}

	private void Update()
	{
		if (!isVisible || sent)
		{
			return;
		}
		shownTime += Time.deltaTime;
		// The message waits for the show animation, so the dialog is seen before the scene
		// changes. A target and message set after Show are still sent.
		if (shownTime >= duration && target != null && !string.IsNullOrEmpty(message))
		{
			sent = true;
			target.SendMessage(message);
		}
	}
}
