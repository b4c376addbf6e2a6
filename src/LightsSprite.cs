/*
 * Sprite that circles its parent's local origin, and after Kamikadze flies a cubic Bezier path to
 * a hidden object. When that flight ends it reparents to the object, spawns a bomb under it, calls
 * Hint1 on it and then circles the object. Update runs the orbit while roundMode is set and the
 * flight otherwise.
 */
using System;
using UnityEngine;

public class LightsSprite : MonoBehaviour
{
    public bool marketMode = false;

    float r, rTo;
    public tk2dSprite sprite;
    public TrailRenderer trail;
    Transform trans;


    Vector3 startPoint;
    Vector3 endPoint;

    Vector3 position;
    float angle;
    float speed;
    float startTime;
    float journeyLength;
    int sign;

    int step;
    Transform parent;
    HiddenObject ho;
    GameObject bombPrefab;

    Vector3 p0, p1, p2, p3;
    public float term;

    bool roundMode = true;

    void Start()
    {
        trans = transform;
        position = transform.localPosition;
        
        // sign sets the turning direction; with a negative sign the angle falls, the orbit turns
        // clockwise and the sprite is mirrored.
        sign = RND.TrueFalse() ? 1 : -1;

        angle = RND.Range(0, 360) * sign;
        speed = RND.Range(30, 60);
        r = roundMode ? RND.Range(10, 50) : 50;


        // Market mode replaces the random values with a fixed small clockwise orbit.
        if(marketMode)
        {
            r = 15;
            sign = -1;
            speed = 50;
        }

        // rTo equals r here, so the radius stays fixed until the landing sets a larger target.
        rTo = r;

        
        if (sign < 0)
        {
            sprite.scale = new Vector3(-1, 1, 1);
        }


    }

    void Update()
    {
        if (roundMode)
        {
            if (r < rTo)
            {
                // The radius grows toward rTo at half the angular speed per second; after landing
                // that is 125 units per second, starting from 1.
                r += Time.deltaTime * speed / 2;

                if (r > rTo)
                    r = rTo;
            }


            // angle is in degrees and speed in degrees per second; 2π/360 converts to radians,
            // e.g. angle 90 with r 50 gives (0, 50).
            angle += sign * speed * Time.deltaTime;
            position.x = r * Mathf.Cos((2 * Mathf.PI) / 360 * angle);
            position.y = r * Mathf.Sin((2 * Mathf.PI) / 360 * angle);
            position.z = -5;
            trans.localPosition = position;
        }
        else
        {
            term = term + Time.deltaTime;
            // Kamikadze sets speed to 1, so fracJourney is seconds of term and the flight takes
            // about one second.
            float fracJourney = term / (speed);

            // On landing it orbits the hidden object at 250 degrees per second, spreading out from
            // radius 1 to GetRadius.
            if(fracJourney > 1)
            {
                r = 1;
                rTo = ho.GetRadius();
                trans.parent = ho.gameObject.transform;
                speed = 250;
                roundMode = true;

                // bomb
                GameObject bomb = (GameObject)Instantiate(bombPrefab);
                bomb.transform.parent = ho.gameObject.transform;
                bomb.transform.localPosition = new Vector3(0, 0, -150);

                ho.Hint1();
            }
            else
            {
                position = CalculateBezierPoint(fracJourney, p0, p1, p2, p3);
                trans.localPosition = position;
            }
        }
    }

    /// <summary>
    /// Restarts at local (0,0,-30), the centre it circled, then moves under the given parent keeping
    /// that spot, and aims at the hidden object's local position in that same space.
    /// </summary>
    public void Kamikadze(Transform parent, HiddenObject ho, GameObject bomb)
    {
        this.parent = parent;
        this.ho = ho;
        this.bombPrefab = bomb;
        step = 1;

        sprite.scale = new Vector3(1, 1, 1);

        // Unity keeps the world position when the parent changes, so p0 is this spot expressed in
        // the new parent's space.
        Vector3 pos = new Vector3(0, 0, -30);
        trans.localPosition = pos;
        trans.parent = parent;

        p0 = trans.localPosition;
        p3 = ho.transform.localPosition;
        p3.z = p0.z;
        float midY = (p0.y + p3.y) / 2;
        
        // Both inner control points lie at the middle height, so the path leaves and arrives
        // moving vertically; for p0 (0,0) and p3 (400,200), t = 0.5 gives (200,100).
        p1 = new Vector3(p0.x, midY, p0.z);
        p2 = new Vector3(p3.x, midY, p3.z);
        speed = 1f;
        roundMode = false;

        if (trail != null)
        {
            trail.gameObject.SetActive(true);
        }
    }

    /// <summary>
    /// Cubic Bezier in Bernstein form with weights u³, 3u²t, 3ut² and t³, where u = 1 - t; t = 0
    /// gives p0 and t = 1 gives p3.
    /// </summary>
    Vector3 CalculateBezierPoint(float t, Vector3 p0, Vector3 p1, Vector3 p2, Vector3 p3)
    {
        float u = 1.0f - t;
        float tt = t * t;
        float uu = u * u;
        float uuu = uu * u;
        float ttt = tt * t;

        Vector3 p = uuu * p0;
        p += 3 * uu * t * p1;
        p += 3 * u * tt * p2;
        p += ttt * p3;
        return p;
    }


    void UpdatePosition()
    {
        if (step == 1)
        {
            startPoint = trans.localPosition;
            endPoint = new Vector3(0, 0, -1);
            speed = 500;
        }
        else if (step == 2)
        {
            trans.parent = parent;

            startPoint = trans.localPosition;
            endPoint = new Vector3(1500, -950, startPoint.z);
            speed = 500;
        }
        else if (step == 3)
        {
            startPoint = trans.localPosition;
            endPoint = new Vector3(ho.gameObject.transform.localPosition.x, ho.gameObject.transform.localPosition.y, startPoint.z);
            speed = 1500;
        }
        else if (step == 4)
        {
            r = ho.GetRadius();
            trans.parent = ho.gameObject.transform;
            speed = 250;
            roundMode = true;

            GameObject bomb = (GameObject)Instantiate(bombPrefab);
            bomb.transform.parent = ho.gameObject.transform;
            bomb.transform.localPosition = new Vector3(0, 0, -150);

            ho.Hint1();

            return;
        }
        else
        {
            return;
        }

        startTime = Time.time;
        journeyLength = Vector3.Distance(startPoint, endPoint);
    }

    void Kill()
    {
        GetComponent<MeshRenderer>().enabled = false;
        Destroy(gameObject, 1);
    }
}
