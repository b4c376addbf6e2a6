/*
 * Selects a tk2d sprite frame by number and places it offset from a given position.
 */
using UnityEngine;

public class CandySprite : MonoBehaviour
{
    private tk2dSprite sprite;

    void Awake()
    {
        sprite = GetComponent<tk2dSprite>();
    }

    public void Init(int index)
    {
        // Index 7 selects the sprite named "7".
        sprite.SetSprite(string.Empty + index);
    }

    public void UpdatePosition(Vector3 position)
    {
        // Input (1, 1, 0) becomes local (4, -1, -2).
        transform.localPosition = new Vector3(position.x + 3, position.y - 2, -2);
    }
}
