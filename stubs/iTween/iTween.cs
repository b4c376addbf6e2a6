// Stand-in for the iTween animation library (not available here): the type only, for the one inspector
// field that holds it (BranchLeft.tween); nothing in the game calls it.
using UnityEngine;

public class iTween : MonoBehaviour
{
}
