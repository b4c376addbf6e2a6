/*
 * Exposes an off icon, an on icon and a challenge-mode flag to the inspector.
 */
using UnityEngine;

public class ButtonChallengeMode : MonoBehaviour
{
	public GameObject iconOff;
	public GameObject iconOn;
	public bool isChallengeMode = false;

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
