/*
 * Toggles SoundManager's sound flag on click and shows the disabled icon while sound is off.
 */
using UnityEngine;

public class ButtonSound : MonoBehaviour
{
    public GameObject disabledIcon;
	
	private void Start()
	{
		Refresh();
	}
    
    public void OnCheckSound()
    {
		SoundManager.soundEnabled = !SoundManager.soundEnabled;
        Refresh();
    }
	
	private void Refresh()
	{
        disabledIcon.SetActive(!SoundManager.soundEnabled);
	}
}
