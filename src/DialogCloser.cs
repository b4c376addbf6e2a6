/*
 * Click handlers that play the click sound, then show or hide the linked dialog.
 */
using UnityEngine;

public class DialogCloser : MonoBehaviour
{
    public ControllerCommonDialog dialog;
	
	public void OnOpenClick()
	{
		SoundManager.PlayClick();
		dialog.Show();
	}
	
	public void OnCloseClick()
	{
		SoundManager.PlayClick();
		dialog.Hide();
	}
}
