/*
 * Turns one touch or mouse pointer into OnTouchDown, OnTouchMove and OnTouchUp messages with world
 * positions for target. A press counts only on this object's collider with nothing in front, and
 * touches take priority over the mouse.
 */
using UnityEngine;

public class TouchController : MonoBehaviour {
	
	public GameObject target;
	
	private bool touched;
	
	/// <summary>
	/// -1 means no finger is tracked; the first touch seen claims it, and other fingers are
	/// ignored.
	/// </summary>
	private int finger_id = -1;
	
	void Update () {
		if (Input.touchCount > 0) {
			for (int i = 0; i < Input.touchCount; i++) {
				Touch touch = Input.touches[i];
				if (finger_id == -1) {
					finger_id = touch.fingerId;
				}
				if (touch.fingerId != finger_id) {
					continue;
				}
				if (touch.phase == TouchPhase.Began) {
					Ray ray = Camera.main.ScreenPointToRay(touch.position);
					RaycastHit hit;
					// First this collider must be hit within 2000 units, then no collider may lie
					// closer; a hit at 10 checks up to 9.99, so the 0.01 margin keeps this
					// collider's own surface out.
					if (gameObject.collider.Raycast(ray, out hit, 2000) && !Physics.Raycast(ray, hit.distance - 0.01f)) {
						onTouchDown(Camera.main.ScreenToWorldPoint(touch.position));
					}
				} else if (touched && touch.phase == TouchPhase.Moved) {
					onTouchMove(Camera.main.ScreenToWorldPoint(touch.position));
				} else if (touched && (touch.phase == TouchPhase.Ended || touch.phase == TouchPhase.Canceled)) {
					onTouchUp(Camera.main.ScreenToWorldPoint(touch.position));
					finger_id = -1;
				}
				
			}
		} else {		
			if (Input.GetMouseButtonDown(0)) {
				Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
				RaycastHit hit;
				if (gameObject.collider.Raycast(ray, out hit, 2000) && !Physics.Raycast(ray, hit.distance - 0.01f)) {
					onTouchDown(Camera.main.ScreenToWorldPoint(Input.mousePosition));
				}
			} else if (touched && Input.GetMouseButtonUp(0)) {
				onTouchUp(Camera.main.ScreenToWorldPoint(Input.mousePosition));
			} else if (touched) {
				// Sent every frame while the button is held, even when the mouse has not moved.
				onTouchMove(Camera.main.ScreenToWorldPoint(Input.mousePosition));
			}
		}
	}
	
	void onTouchDown(Vector3 pos) {
		if (target) {
			target.SendMessage("OnTouchDown", pos);
		}
		touched = true;
	}
	
	void onTouchMove(Vector3 pos) {
		if (target) {
			target.SendMessage("OnTouchMove", pos);
		}
	}
	
	void onTouchUp(Vector3 pos) {
		if (target) {
			target.SendMessage("OnTouchUp", pos);
		}
		touched = false;
	}
}
