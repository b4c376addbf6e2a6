/*
 * Options dialog. Shows the "is_relax" PlayerPrefs flag as a v/x icon and toggles it.
 * ResetProgress clears saved progress keys.
 */
using UnityEngine;

public class ControllerOptionsDialog : MonoBehaviour {

	public ControllerCommonDialog dialog;

	public tk2dSprite modeIcon;

	void Awake(){
		modeIcon.SetSprite(PlayerPrefs.GetInt ("is_relax", 0) == 1 ? "v" : "x");
	}

	public void PlayClick(){
		SoundManager.PlayClick ();
	}

	public void Close(){
		this.dialog.Hide ();
	}

	public void SwitchMode(){
		bool relax = PlayerPrefs.GetInt ("is_relax", 0) == 1;
		relax = !relax;
		PlayerPrefs.SetInt ("is_relax", relax ? 1 : 0);
		modeIcon.SetSprite(PlayerPrefs.GetInt ("is_relax", 0) == 1 ? "v" : "x");
	}


	/// <summary>
	/// Sets the opened and current level to 0 and last_day_played to -1. Other saved keys stay as
	/// they are.
	/// </summary>
	public void ResetProgress(){
		PlayerPrefs.SetInt ("opened_levels", 0);
		PlayerPrefs.SetInt ("current_level", 0);
		PlayerPrefs.SetInt ("last_day_played", -1);
	}
}
