/*
 * Swims a randomly chosen fish sprite across the scene, then respawns it at an edge with a new
 * sprite, row, direction and speed. A tap makes it dart for half a second. The tk2dUIItem sends
 * its messages, including OnDown, to this object.
 */
using UnityEngine;

public class Fish : MonoBehaviour
{
    private tk2dSprite sprite;
    private Vector3 to;

    public float speed;

    private Transform trans;

    void Awake()
    {
        var item = GetComponent<tk2dUIItem>();
        item.sendMessageTarget = gameObject;

        sprite = GetComponent<tk2dSprite>();
        // Sprite names take the form "<n>_1", with n from RND.Range(1, 25).
        sprite.SetSprite(string.Empty + RND.Range(1, 25) + "_1");

        trans = transform;

        // Taking the remainder by 20 keeps normal speed between 10 and 29, always below the 31
        // that OnDown checks.
        speed = 10 + (RND.Range(0, 1000)%20);
    }

    void Start()
    {
        float y = RND.Range(-850, 850);

        // The first placement can be anywhere along the path, so fish do not all start at an edge;
        // a negative x scale mirrors right-moving fish.
        if (RND.TrueFalse())
        {
            trans.localPosition = new Vector3(-1000 + RND.Range(0, 1500), y, -1);
            to = new Vector3(1000, y, 0);
            sprite.scale = new Vector3(-32, 32, 32);
        }
        else
        {
            trans.localPosition = new Vector3(-500 + RND.Range(0, 1500), y, -1);
            to = new Vector3(-1000, y, 0);
            sprite.scale = new Vector3(32, 32, 32);
        }
    }

    void Update()
    {
        trans.localPosition = Vector3.MoveTowards(this.transform.localPosition, to, Time.deltaTime * speed);
        // Coming within 50 units of the target counts as arrival, and the fish restarts at x of
        // -1000 or 1000 on a new random row.
        if (Vector3.Distance(trans.localPosition, to) < 50)
        {
            float y = -850 + RND.Range(0, 1700);

            speed = 10 + (RND.Range(0, 1000) % 20);
            sprite.SetSprite(string.Empty + RND.Range(1, 25) + "_1");

            if (RND.TrueFalse())
            {
                trans.localPosition = new Vector3(-1000, y, -1);
                to = new Vector3(1000, y, 0);
                sprite.scale = new Vector3(-32, 32, 32);
            }
            else
            {
                trans.localPosition = new Vector3(1000, y, -1);
                to = new Vector3(-1000, y, 0);
                sprite.scale = new Vector3(32, 32, 32);
            }
        }
    }

    public void OnDown()
    {
        // Only a fish at normal speed can be boosted, so taps during a dash neither stack nor
        // lengthen it.
        if (speed < 31)
        {
            speed = 500;
            Invoke("SpeedOff", 0.5f);
        }
    }

    void SpeedOff()
    {
        // Speed is reset only if the fish is still boosted.
        if (speed > 30)
        {
            speed = 10 + (RND.Range(0, 1000) % 20);
        }
    }
}
