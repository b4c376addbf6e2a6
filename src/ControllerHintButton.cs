/*
 * Runs a cooldown for a hint button. Use starts it only while the button is enabled. Refresh then
 * greys pips 7 down to 0, one every 0.25 s. Grow turns them blue again, one every 7.5 s, and
 * re-enables the button after the last one. While the cooldown runs, ShowDialog slides a countdown
 * message in, OnDialogShow waits 2 s, and HideDialog slides it back out. Tween callbacks chain
 * these steps, and dialogVisible blocks overlapping cycles.
 */
using UnityEngine;

public class ControllerHintButton : MonoBehaviour {

	public tk2dSprite[] pipki;

	[HideInInspector]
	public bool isEnable = true;

	/// <summary>
	/// Index of the pip being changed. Both Refresh and Grow start at 7, so pipki must hold at
	/// least eight sprites.
	/// </summary>
	private int pip =7;

	public GameObject hintDialog;
	public tk2dTextMesh hintText;
	public tk2dTextMesh hintShadow;

	private Vector3 dialogShowPosition;
	private Vector3 dialogHidePosition;

	// visibility
	private bool dialogVisible;
	/// <summary>
	/// Time when Use was last called. ShowDialog measures elapsed cooldown from it.
	/// </summary>
	private double usedTime;


	void Awake(){
		dialogShowPosition = new Vector3 (65, 853f, -50);
		dialogHidePosition = new Vector3 (65, 1080, -50);
		hintDialog.transform.localPosition = dialogHidePosition;
	}

	public void Use(){
		if (this.isEnable) {
			this.pip=7;
			this.isEnable = false;
			this.usedTime = Settings.CurrentSystemTime ();
			Invoke ("Refresh", 0.25f);
		}
	}

	public void ShowDialog(){
		// dialogVisible is cleared only by OnDialogHide, so a call during the show, wait or hide
		// phase does nothing.
		if (dialogVisible || isEnable) {
			return;
		}
		this.dialogVisible = true;
		// The whole cooldown takes 62 s: eight greying steps end at 2 s, then eight Grow steps 7.5
		// s apart end at 2 + 60 s. If 20 s have passed, this shows 42. The value never drops below
		// 1.
		int seconds = (int)Mathf.Max (62f - (float)(Settings.CurrentSystemTime () - usedTime), 1f);
		hintText.text = "Hint will be available in " + seconds + " seconds";
		hintShadow.text = "Hint will be available in " + seconds + " seconds";
		hintText.Commit ();
		hintShadow.Commit ();

		TweenPosition tween = hintDialog.GetComponent<TweenPosition>();
		if (tween == null) {
			tween = hintDialog.AddComponent<TweenPosition>();
		}
		tween.Reset ();
		tween.from = dialogHidePosition;
		tween.to = dialogShowPosition;
		tween.duration = 0.5f;
		tween.method = UITweener.Method.EaseInOut;
		tween.eventReceiver = this.gameObject;
		tween.callWhenFinished = "OnDialogShow";
		tween.Play (true);
	}

	public void OnDialogShow(){
		Invoke ("HideDialog", 2f);
	}


	public void HideDialog(){
		TweenPosition tween = hintDialog.GetComponent<TweenPosition>();
		if (tween == null) {
			tween = hintDialog.AddComponent<TweenPosition>();
		}
		tween.Reset ();
		tween.from = dialogShowPosition;
		tween.to = dialogHidePosition;
		tween.duration = 0.5f;
		tween.method = UITweener.Method.EaseInOut;
		tween.eventReceiver = this.gameObject;
		tween.callWhenFinished = "OnDialogHide";
		tween.Play (true);
	}

	public void OnDialogHide(){
		this.dialogVisible = false;
	}



	public void Refresh(){
		pipki [pip].SetSprite ("pipka-gray");
		pip--;
		if (pip >= 0) {
			Invoke ("Refresh", 0.25f);
		} else {
			// After the last grey step pip is -1, so it is reset to 0 and Grow starts from the
			// first pip.
			pip =0;
			Invoke ("Grow", 7.5f);
		}
	}

	public void Grow(){
		pipki [pip].SetSprite ("pipka-blue");
		pip++;
		if (pip <= 7) {
			Invoke ("Grow", 7.5f);
		} else {
			isEnable=true;
		}
	}

}
