/*
 * Fades a sprite in and out on a random cycle. It stays invisible until time reaches duration,
 * then fades in over one second, stays fully lit, fades out over one second and sets time back to
 * 0. A random start time keeps lamps from flashing together.
 */
using UnityEngine;

public class LampOn : MonoBehaviour
{
    private tk2dSprite sprite;

    private Color color;
    private float time;
    private float duration;
    bool mode_on;

    void Awake()
    {
        sprite = GetComponent<tk2dSprite>();
        color = sprite.color;
        color.a = 0;
        sprite.color = color;
        duration = RND.Range(10, 20);
        time = RND.Range(0, 10);

        mode_on = true;
    }

    void Update()
    {
        if (time >= duration)
        {
            // For example, with duration 12 and time 17.5, alpha is 5.5, which gives 1 - 0.5 = 0.5
            // while fading out.
            float alpha = time - duration;
            if (alpha > 5)
            {
                alpha = 1 - (alpha - 5);
                color.a = Mathf.Max(0, alpha);
                if (alpha < 0)
                {
                    time = 0;
                }
            }
            else
            {
                color.a = Mathf.Min(1, alpha);
            }
        }
        time += Time.deltaTime;
        sprite.color = color;
    }
}
