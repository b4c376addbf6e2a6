/*
 * Horizontal pager over 25 collection widgets placed 1200 units apart. Touch handlers drag a
 * target x. Release adds a capped fling, then snaps to the nearest page. Update eases the content
 * toward the target, faster while dragging. Prepare restores the saved page, and hiding the dialog
 * saves it. ClickLevelN jumps straight to page N.
 */
using UnityEngine;

public class DialogCollections : Dialog {

	private static int NONE = 0;
	private static int MOVE = 1;

	public Transform content;
	public WidgetCollection[] collections;

	private int mode;
	private Vector3 startPosition;
	private Vector3 downPosition;
	private Vector3 targetPosition;

	private VelocityTracker tracker=new VelocityTracker();

	private int currentCollection;

	void Awake(){
		this.OnAfterHide += new EventHandler (this.OnAfterHideDialog);
	}

	private void OnAfterHideDialog(){
		PlayerPrefs.SetInt ("current_collection", this.currentCollection);
	}

	public void Prepare() {
		this.collections [0].Prepare (1, 0);
		Vector3 offsetPos = this.collections [0].CopyY ();
		// Widget i gets number i+1 and x offset i*1200, and shares the first widget's Y.
		// collections must hold 25 entries.
		for (int i=0; i<25; i++) {
			this.collections[i].Prepare(i+1, i*1200);
			this.collections[i].SetY(offsetPos);
		}
		currentCollection = PlayerPrefs.GetInt ("current_collection", 1);
		// Page n sits at x = -(n-1)*1200, so page 3 is at -2400.
		this.targetPosition.x=-(currentCollection-1)*1200;
		this.content.localPosition = this.targetPosition;
	}

	public void OnTouchDown(Vector3 position){
		mode = MOVE;
		this.startPosition = position;
		this.downPosition = position;
		this.targetPosition = this.content.localPosition;
		this.tracker.Reset ();
	}

	public void OnTouchMove(Vector3 position){
		this.tracker.AddEventX (position.x - this.downPosition.x);
		// Adds only the change since the previous move event, so the target follows the finger
		// step by step.
		this.targetPosition.x += position.x - this.downPosition.x;
		this.downPosition = position;
	}



	public void OnTouchUp(Vector3 position){
		this.mode = NONE;
		float tracking = this.tracker.getVelocityX () * 10;
		// Fling is velocity times 10, capped at ±400 units.
		tracking = Mathf.Sign (tracking) * Mathf.Min (Mathf.Abs (tracking), 400);

		this.targetPosition.x += tracking;
		// Clamped to the range from page 25 (-28800 = -24*1200) to page 1 (0).
		this.targetPosition.x = Mathf.Max (Mathf.Min (this.targetPosition.x, 0), -28800);

		// Example: target -3500 gives 3500/1200 ≈ 2.92, which rounds to 3, so the page is 4 and x
		// snaps to -3600.
		currentCollection = Mathf.RoundToInt (Mathf.Abs(targetPosition.x) / 1200) + 1;
		currentCollection = Mathf.Max (Mathf.Min (currentCollection, 25), 1);
		this.targetPosition.x=-(currentCollection-1)*1200;
	}

	void Update() {
		// The blend factor is deltaTime*50 while dragging and *3 otherwise. At 60 fps that moves
		// about 83% versus 5% of the remaining distance each frame.
		this.content.localPosition = Vector3.Lerp (this.content.localPosition, this.targetPosition, this.mode == MOVE ? Time.deltaTime* 50 : Time.deltaTime*3);

	
	}

	public void ClickLevel1() {
		this.ClickLevel (1);
	}

	public void ClickLevel2() {
		this.ClickLevel (2);
	}

	public void ClickLevel3() {
		this.ClickLevel (3);
	}

	public void ClickLevel4() {
		this.ClickLevel (4);
	}

	public void ClickLevel5() {
		this.ClickLevel (5);
	}

	public void ClickLevel6() {
		this.ClickLevel (6);
	}

	public void ClickLevel7() {
		this.ClickLevel (7);
	}

	public void ClickLevel8() {
		this.ClickLevel (8);
	}

	public void ClickLevel9() {
		this.ClickLevel (9);
	}

	public void ClickLevel10() {
		this.ClickLevel (10);
	}

	public void ClickLevel11() {
		this.ClickLevel (11);
	}

	public void ClickLevel12() {
		this.ClickLevel (12);
	}
	public void ClickLevel13() {
		this.ClickLevel (13);
	}
	public void ClickLevel14() {
		this.ClickLevel (14);
	}
	public void ClickLevel15() {
		this.ClickLevel (15);
	}
	public void ClickLevel16() {
		this.ClickLevel (16);
	}
	public void ClickLevel17() {
		this.ClickLevel (17);
	}
	public void ClickLevel18() {
		this.ClickLevel (18);
	}
	public void ClickLevel19() {
		this.ClickLevel (19);
	}
	public void ClickLevel20() {
		this.ClickLevel (20);
	}
	public void ClickLevel21() {
		this.ClickLevel (21);
	}
	public void ClickLevel22() {
		this.ClickLevel (22);
	}
	public void ClickLevel23() {
		this.ClickLevel (23);
	}
	public void ClickLevel24() {
		this.ClickLevel (24);
	}

	public void ClickLevel25() {
		this.ClickLevel (25);
	}
	


	/// <summary>
	/// Sets the page directly with no range check. The position is eased by Update.
	/// </summary>
	private void ClickLevel(int level){
		this.currentCollection = level;
		this.targetPosition.x = -(currentCollection - 1) * 1200;
	}



}
