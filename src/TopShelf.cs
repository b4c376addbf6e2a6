/*
 * Slides a shelf vertically between a closed and an open height, following drags and snapping open
 * or shut on release. Update routes touch or mouse input to onTouchDown, onTouchMove and
 * onTouchUp, which change only targetPosition. Every frame the transform then eases toward that
 * target, so taps and drags both animate. The shelf takes a press only on its own collider with
 * nothing in front of it, and a touch is tracked by finger id so other fingers are ignored.
 */
using UnityEngine;

public class TopShelf : MonoBehaviour {
    /// <summary>
    /// Local y values; the closed height is the larger, so opening moves the shelf down.
    /// </summary>
    public const float CLOSED_Y = 1099f;
    public const float OPENED_Y = 931f;
    public const float CENTER = 1015f;
    bool  is_opened;
    Vector3 targetPosition = new Vector3();

    Vector3 startPosition;
    Vector3 lastPosition;
    bool touched = false;
    /// <summary>
    /// -1 means no finger owns the shelf.
    /// </summary>
    int finger_id = -1;
    // Use this for initialization
    void Start () {
        targetPosition = transform.localPosition;
        Close();
    }
	
    // Update is called once per frame
    void Update () {
        if (Input.touchCount > 0) {
            for (int i = 0; i < Input.touchCount; i++) {
                Touch t = Input.touches[i];
                // If GUI is hit consume touch event
                Ray ray = Camera.main.ScreenPointToRay(t.position);
                RaycastHit hit;
                if (t.phase == TouchPhase.Began && this.gameObject.collider.Raycast(ray, out hit, 100)) {
                    // Claims a finger that begins on the shelf, and only if no other collider lies
                    // in front of the shelf along the ray.
                    if (!Physics.Raycast(ray, hit.distance - 0.01f))
                    {
                        finger_id = t.fingerId;
                    }
                }
                // A claimed finger keeps driving moves and release even after it leaves the shelf.
                if (t.fingerId == finger_id)
                {
                    if (t.phase == TouchPhase.Began)
                    {
                        onTouchDown(Camera.main.ScreenToWorldPoint(t.position));
                    }
                    else if (t.phase == TouchPhase.Moved)
                    {
                        onTouchMove(Camera.main.ScreenToWorldPoint(t.position));
                    }
                    else if (t.phase == TouchPhase.Ended || t.phase == TouchPhase.Canceled)
                    {
                        onTouchUp(Camera.main.ScreenToWorldPoint(t.position));
                        // Dropping the claim lets the next press on the shelf take over.
                        finger_id = -1;
                    }
                }
            }
        } else if (Input.GetMouseButtonDown(0)) {
            Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
            RaycastHit hit;
            if (this.gameObject.collider.Raycast(ray, out hit, 100)) {
                if (!Physics.Raycast(ray, hit.distance - 0.01f)) {
                    onTouchDown(Camera.main.ScreenToWorldPoint(Input.mousePosition));
                }
            }
        } else if (Input.GetMouseButtonUp(0)) {
            // A mouse release anywhere reaches onTouchUp, which ignores it unless a press on the
            // shelf began.
            onTouchUp(Camera.main.ScreenToWorldPoint(Input.mousePosition));
        } else if (touched) {
            // While the button stays down after a press on the shelf, pointer movement drags it
            // each frame.
            onTouchMove(Camera.main.ScreenToWorldPoint(Input.mousePosition));
        }

        // At 60 frames a second, deltaTime * 10 closes about a sixth of the remaining distance
        // each frame.
        transform.localPosition = Vector3.Lerp(transform.localPosition, targetPosition, Time.deltaTime * 10);
    }

    public void Close() {
        targetPosition.y = CLOSED_Y;
        is_opened = false;
    }

    public void Open() {
        targetPosition.y = OPENED_Y;
        is_opened = true;
    }

    public bool IsOpened() {
        return is_opened;
    }

    private void onTouchDown(Vector3 position) {
        startPosition = position;
        lastPosition = position;
        touched = true;
    }

    private void onTouchMove(Vector3 position) {
        // Moves the target by the pointer's y change since the last event, clamped between
        // OPENED_Y and CLOSED_Y; e.g. target 1000 with the pointer up 20 gives 1020.
        targetPosition.y = Mathf.Max(OPENED_Y, Mathf.Min((targetPosition.y + (position.y - lastPosition.y)), CLOSED_Y));
        lastPosition = position;
    }

    private void onTouchUp(Vector3 position) {
        if (!touched) {
            return;
        }

        // A release within 50 world units of the press counts as a tap and toggles the state.
        if (Vector3.Distance(position, startPosition) < 50) {
            if (IsOpened()) {
                Close();
            } else {
                Open();
            }
        } else if (IsOpened()) {
            // A drag that took the shelf more than 5 units from where it rests switches it.
            if (Mathf.Abs(targetPosition.y - OPENED_Y) > 5)
                Close();
            else Open();
        } else if (Mathf.Abs(targetPosition.y - CLOSED_Y) > 5) {
            // From closed, a drag that moved the target more than 5 from CLOSED_Y opens it; a
            // smaller one springs back shut.
            Open();
        } else {
            Close();
        }
        touched = false;

    }
}
