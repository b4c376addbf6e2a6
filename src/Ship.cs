/*
 * Picks a numbered ship sprite from RND.Range(1, 6) and, half the time, mirrors it with a negative
 * x scale.
 */
using UnityEngine;

public class Ship : MonoBehaviour
{
    void Awake()
    {
        var sprite = GetComponent<tk2dSprite>();
        sprite.SetSprite(string.Empty + RND.Range(1, 6));
        if (RND.TrueFalse())
        {
            sprite.scale = new Vector3(-32f, 32f, 32f);
        }
    }
}
