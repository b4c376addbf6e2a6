/*
 * Moves the object again and again toward random points near where it started, using an eased
 * TweenPosition and a short pause between legs. Each leg's duration is its distance divided by
 * speed, so travel speed stays about the same whatever the leg length.
 */
using UnityEngine;

public class Butterfly : MonoBehaviour
{
    private tk2dSprite sprite;
    private TweenPosition tween;

    private float z;
    private Vector3 pos;
    public float speed = 150;

    void Awake()
    {
        pos = transform.localPosition;
        // Depth is picked once, from about -1 to -4; every target uses it, so the depth stays
        // fixed after the first leg.
        z = -RND.Range(10, 40) / 10f;

        tween = gameObject.AddComponent<TweenPosition>();
        tween.from = pos;
        tween.to = new Vector3(pos.x + RND.Range(-100, 100), pos.y + RND.Range(-50, 50), z);
        tween.duration = Vector3.Distance(tween.from, tween.to) / speed;
        tween.method = UITweener.Method.EaseInOut;
        // When a leg ends the tween calls OnFinish on this object, which schedules Replay after
        // 0.1 to 0.5 seconds.
        tween.callWhenFinished = "OnFinish";
        tween.eventReceiver = gameObject;
        tween.Play(true);
    }

    void OnFinish()
    {
        Invoke("Replay", RND.Range(1, 5) / 10f);
    }

    public void Replay()
    {
        tween.Reset();
        tween.from = transform.localPosition;
        // Targets are offset from the original position, not the current one, so the object stays
        // within about 100 units across and 50 up or down from its start.
        tween.to = new Vector3(pos.x + RND.Range(-100, 100), pos.y + RND.Range(-50, 50), z);
        tween.duration = Vector3.Distance(tween.from, tween.to) / speed;
        tween.Play(true);
    }
}
