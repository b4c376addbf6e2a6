/*
 * Moves the object around a circle of the given radius, centred on its starting local position,
 * advancing speed degrees each second.
 */
using UnityEngine;

public class RotateWithRadius : MonoBehaviour
{
    public float radius;
    public float speed;

    private Transform trans;

    private Vector3 pos;

    private Vector3 center;

    private float angle;

    void Awake()
    {
        trans = transform;
        pos = transform.localPosition;

        // The centre is fixed in Awake, and pos keeps the starting z.
        center = transform.localPosition;
    }

    void Update()
    {
        // The angle starts at 0, so on the first frame the object jumps radius units right of
        // where it was placed.
        pos.x = center.x + radius*Mathf.Cos(Mathf.Deg2Rad*angle);
        pos.y = center.y + radius*Mathf.Sin(Mathf.Deg2Rad*angle);
        transform.localPosition = pos;

        // The angle is never wrapped and keeps growing.
        angle += Time.deltaTime*speed;
    }
}
