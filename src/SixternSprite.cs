/*
 * Turns its object by 90 degrees in a random direction after random waits, over and over. Start
 * schedules the first turn with a delay from RND.Range between FROM and TO. Each Rotate adds a
 * one-second TweenRotation whose finish callback removes that tween and schedules the next turn,
 * so only one tween exists at a time.
 */
using System;
using UnityEngine;

public class SixternSprite : MonoBehaviour {
    private const int FROM  = 5;
    private const int TO    = 25;
    private const int DURATION = 1;

    private void Start () {
        Invoke("Rotate", RND.Range(FROM, TO));
    }

    public void Rotate() {
        TweenRotation tr    = gameObject.AddComponent<TweenRotation>();
        Vector3 to          = transform.eulerAngles;
        to.z                += RND.TrueFalse() ? 90 : -90;      /// Случайное направление вращения.
        tr.from             = transform.eulerAngles;
        tr.to               = to;
        tr.duration         = DURATION;
        tr.Play(true);

        tr.callWhenFinished = "OnRotateFinished";
        tr.eventReceiver    = gameObject;
    }

    public void OnRotateFinished() {
        Destroy(gameObject.GetComponent<TweenRotation>());
        
        Invoke("Rotate", RND.Range(FROM, TO));
    }
}
