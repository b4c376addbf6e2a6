/*
 * Nudges a tk2dButton on the same object by pressOffset while it is held and puts it back on
 * release. Each press saves the current position, and release restores that saved copy.
 */
using UnityEngine;

public class TouchableButton : MonoBehaviour {
    public Vector3 pressOffset;
    private Transform trans;
    private Vector3 localPosition;
    private void Start()
    {
        trans = transform;
        tk2dButton button = GetComponent<tk2dButton>();
        button.ButtonDownEvent += HandleButtonDown;
        button.ButtonUpEvent += HandleButtonUp;
    }

    private void HandleButtonUp(tk2dButton source)
    {
        trans.localPosition = localPosition;
    }

    private void HandleButtonDown(tk2dButton source)
    {
        localPosition = trans.localPosition;
        trans.localPosition = localPosition + pressOffset;
    }
}
