/*
 * Makes a sprite drift around an ellipse centred on its starting position while its brightness
 * slowly pulses. Awake records the centre and picks a random scale, alpha and pulse direction.
 * Start picks random radii and a starting angle and places the sprite on the ellipse. Update moves
 * alpha back and forth between 0.25 and 0.75 and advances the angle.
 */
using UnityEngine;

public class Bugz : MonoBehaviour
{
    /// <summary>
    /// When true only alpha pulses; otherwise red, green and blue are set to the same value, so the
    /// sprite fades in gray.
    /// </summary>
    public bool useAlphaOnly;
    private float radiusX;
    private float radiusY;
    private tk2dSprite sprite;
    private float angle;
    private Vector3 position;
    private Transform trans;
    private float cx;
    private float cy;
    private Color color;
    private float argb;
    private float delta;

    void Awake()
    {
        sprite = GetComponent<tk2dSprite>();

        trans = transform;

        cx = trans.localPosition.x;
        cy = trans.localPosition.y;
        
        // Dividing by 100 turns the random whole number into a scale of roughly 0.25 to 0.75.
        float zoom = RND.Range(25, 75) / 100f;
        sprite.scale = new Vector3(zoom, zoom, 1);

        color = sprite.color;
        argb = RND.Range(25, 75) / 100f;
        color.a = argb;
        if (!useAlphaOnly)
        {
            color.r = argb;
            color.g = argb;
            color.b = argb;
        }
        // Alpha changes by 1/delta per second, so going from 0.25 to 0.75 takes about 10 seconds.
        delta = RND.TrueFalse() ? 20 : -20;

        sprite.color = color;
    }

    void Start()
    {
        radiusX = RND.Range(100, 600);
        radiusY = RND.Range(100, 300); 
        angle = RND.Range(0, 360);

        position = new Vector3(
            cx + radiusX*Mathf.Cos(Mathf.Deg2Rad*angle),
            cy + radiusY*Mathf.Sin(Mathf.Deg2Rad*angle),
            trans.localPosition.z);

        trans.localPosition = position;
    }

    void Update()
    {
        argb += Time.deltaTime / delta;
        // At either bound alpha is clamped and delta flips sign, so the pulse bounces instead of
        // drifting out of range.
        if (argb < 0.25f)
        {
            argb = 0.25f;
            delta = 20;
        }
        if (argb > 0.75f)
        {
            argb = 0.75f;
            delta = -20;
        }

        color.a = argb;
        if (!useAlphaOnly)
        {
            color.r = argb;
            color.g = argb;
            color.b = argb;
        }
        position.x = cx + radiusX * Mathf.Cos(Mathf.Deg2Rad * angle);
        position.y = cy + radiusY * Mathf.Sin(Mathf.Deg2Rad * angle);

        sprite.color = color;
        trans.localPosition = position;

        // The angle advances at 10 divided by the larger of 600/radiusX and 300/radiusY degrees
        // per second; with radii 300 and 150 both ratios are 2, giving 5 degrees per second, while
        // the largest radii 600 and 300 give 10.
        angle += Time.deltaTime * (10f/Mathf.Max(600f/radiusX, 300f/radiusY));
        if (angle > 360)
        {
            angle -= 360;
        }
    }
}
