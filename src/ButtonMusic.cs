/*
 * Toggles lobby music, saves the choice under pref_music as 1 or 0, starts or stops playback to
 * match and shows the disabled icon while music is off.
 */
using UnityEngine;

public class ButtonMusic : MonoBehaviour
{
	public GameObject disabledIcon;
	
	private void Start()
	{
		Refresh();
	}
    
    public void OnClick()
    {
		MusicManager.musicEnabled = !MusicManager.musicEnabled;
        PlayerPrefs.SetInt("pref_music", MusicManager.musicEnabled ? 1 : 0);
        if (MusicManager.musicEnabled)
		{
			MusicManager.PlayLobby();
		}
		else
		{
			MusicManager.StopLobby();
		}
		
		Refresh();
    }
	
	private void Refresh()
	{
		disabledIcon.SetActive(!MusicManager.musicEnabled);
	}
}
