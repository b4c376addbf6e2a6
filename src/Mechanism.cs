/*
 * Spins the object about z at a random rate chosen in Awake, which replaces the Inspector Speed.
 */
using UnityEngine;

public class Mechanism : MonoBehaviour
{
    public float Speed = 10f;

    private Vector3 rotatorAngle;

    private Transform trans;

    void Awake()
    {
        // The rate is 10 to 30 degrees per second, and RND.Sign picks the direction.
        Speed = RND.Range(10, 30)*RND.Sign();
        rotatorAngle = new Vector3(0, 0, 0);
        trans = transform;
    }

    void Update()
    {
        rotatorAngle.z += Time.deltaTime * Speed;
        trans.localEulerAngles = rotatorAngle;
    }
}
