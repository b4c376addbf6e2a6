/*
 * Holds an iTween reference set in the Inspector, and its Start and Update do nothing.
 */
using UnityEngine;

public class BranchLeft : MonoBehaviour
{
    public iTween tween;

    void Start()
    {
    }

    void Update()
    {
    }
}
