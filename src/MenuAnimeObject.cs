/*
 * Menu decoration that drifts diagonally from a random start and spins. It bounces inside a box of
 * ±1100 by ±700, and each bounce reverses the spin.
 */
using System;
using UnityEngine;

public class MenuAnimeObject : MonoBehaviour
{
    Vector3 currentPosition;
    float x, y;
    float dx, dy;
    public float speed = 100.0f;
    public float rotateSpeed = 10f;

    void Start()
    {
        speed = RND.Range(5, 10);
        // The spin rate is half the drift speed, in a random direction.
        rotateSpeed = (RND.Sign() * speed) / 2;

        x = RND.Range(0, 2200) - 1100;
        y = RND.Range(0, 1400) - 700;
        dx = RND.TrueFalse() ? 1 : -1;
        dy = RND.TrueFalse() ? 1 : -1;

        currentPosition = transform.localPosition;

        currentPosition.x = x;
        currentPosition.y = y;

        transform.localPosition = currentPosition;
    }

    void Update()
    {
        x += dx * speed * Time.deltaTime;
        y += dy * speed * Time.deltaTime;

        // A wall flips the direction only while moving outward, so one step past the edge cannot
        // flip it twice.
        if (x > 1100 && dx > 0)
        {
            dx = -1;
            rotateSpeed = -rotateSpeed;
        }

        if (x < -1100 && dx < 0)
        {
            dx = 1;
            rotateSpeed = -rotateSpeed;
        }

        if (y > 700 && dy > 0)
        {
            dy = -1;
            rotateSpeed = -rotateSpeed;
        }

        if (y < -700 && dy < 0)
        {
            dy = 1;
            rotateSpeed = -rotateSpeed;
        }

        currentPosition.x = x;
        currentPosition.y = y;
        transform.localPosition = currentPosition;
        transform.Rotate(Vector3.forward * Time.deltaTime * rotateSpeed);
    }
}
