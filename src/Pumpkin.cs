/*
 * Flickers a sprite between frames "<variant>_1" and "<variant>_2" every 0.05 seconds, with the
 * variant picked once in Awake. Off and On each schedule the other with Invoke, so the loop never
 * ends.
 */
using UnityEngine;

public class Pumpkin : MonoBehaviour
{
    private tk2dSprite sprite;
    private int variant;
    private float duration;

    void Awake()
    {
        sprite = GetComponent<tk2dSprite>();
        variant = RND.Range(1, 3);
        sprite.SetSprite(string.Empty + variant + "_1");
        duration = 0.05f;
        Invoke("Off", duration);
    }

    void Off()
    {
        sprite.SetSprite(string.Empty + variant + "_2");
        Invoke("On", duration);
    }

    void On()
    {
        sprite.SetSprite(string.Empty + variant + "_1");
        Invoke("Off", duration);
    }
}
