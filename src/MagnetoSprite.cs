/*
 * Draggable pointer that turns to face the current hint target returned by
 * ControllerGame.OnClickHint1. One instance registers itself statically, so Reset can clear a
 * target that is being removed. Update then asks the controller for the next target, and the
 * object deactivates itself when there is none.
 */
using UnityEngine;

public class MagnetoSprite : MonoBehaviour
{
    static MagnetoSprite instance;

    ControllerGame controller;
    public Transform center;
    public Transform magnetoCenter;
    public Transform target;

    Vector3 downPosition;
    Vector3 startPosition;

    bool touched;

    Vector3 movePosition = new Vector3(0, 0, -55);
    Vector2 tempVector = new Vector2(0, 0);

    void Awake()
    {
        instance = this;
    }

    public static void Reset(Transform removed)
    {
        if (instance != null && instance.target == removed)
            instance.target = null;
    }

    public void Init(ControllerGame controller)
    {
        this.controller = controller;
        transform.localPosition = new Vector3(1024, -600, -55);


        HiddenObject ho = controller.OnClickHint1();
        if (ho != null)
        {
            target = ho.gameObject.transform;
        }
    }

    Vector2 ToPosition(Vector3 pos)
    {
        tempVector.x = pos.x;
        // Shifts the touch point 1200 units down before the distance test in Contains.
        tempVector.y = pos.y - 1200;
        return tempVector;
    }

    public bool Contains(Vector2 point)
    {
        // Moves magnetoCenter into the parent's space for a moment so its local position can be
        // compared with the touch point; Unity keeps its world position across both parent
        // changes.
        magnetoCenter.parent = transform.parent;
        float distance = Vector2.Distance(ToPosition(point), magnetoCenter.localPosition);
        magnetoCenter.parent = transform;

        // A hit is any point closer than 75 units.
        return distance < 75;
    }

    public void TouchDown(Vector3 position)
    {
        touched = true;
        downPosition = position;
        startPosition = position;
    }

    public void TouchMove(Vector3 position)
    {
        if (touched)
        {
            // Moves by the change since the last touch event, then clamps to x 100..1948 and y
            // -950..-100.
            movePosition.x = transform.localPosition.x + (position.x - downPosition.x);
            movePosition.y = transform.localPosition.y + (position.y - downPosition.y);
            downPosition = position;
            movePosition.x = Mathf.Min(Mathf.Max(movePosition.x, 100), 1948);
            movePosition.y = Mathf.Min(Mathf.Max(movePosition.y, -950), -100);

            Log.e("Move " + movePosition.ToString());
            transform.localPosition = movePosition;
        }
    }

    public void TouchUp(Vector3 position)
    {
        touched = false;
    }

    void Update()
    {
        if (target != null)
        {
            Quaternion rot = Quaternion.LookRotation(center.position - target.position, Vector3.forward);
            // Zeroing x and y keeps only the turn about the view axis; the Slerp factor 5 ×
            // deltaTime eases toward it.
            rot.x = 0f;
            rot.y = 0f;
            transform.rotation = Quaternion.Slerp(transform.rotation, rot, Time.deltaTime * 5);
        }
        else if (controller != null)
        {
            HiddenObject ho = controller.OnClickHint1();
            if (ho != null)
            {
                target = ho.gameObject.transform;
            }
            else
            {
                gameObject.SetActive(false);
            }
        }
    }
}
