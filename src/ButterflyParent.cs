/*
 * Holds three GameObject references set in the Inspector; Awake is empty, so the class does
 * nothing at runtime.
 */
using UnityEngine;

public class ButterflyParent : MonoBehaviour
{
    public GameObject b1;
    public GameObject b2;
    public GameObject b3;

    void Awake()
    {

    }
}
