/*
 * Exposes off and on icon objects and a lock-modes flag to the inspector.
 */
using UnityEngine;

public class ButtonLockModes : MonoBehaviour
{
	public GameObject iconOff;
	public GameObject iconOn;
	public bool isLockModes = false;

	private void Start()
	{
	}
	
	public void OnClick()
	{
	}
	
	private void Refresh()
	{
	}
}
