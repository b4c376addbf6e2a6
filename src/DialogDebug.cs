/*
 * Debug dialog. Awake highlights the icon for ITEMS_TO_FIND, and Click1/15/50 set that value and
 * its icon. Other actions unlock all levels and reload the menu, add a million coins, or toggle
 * DEBUG_SELECT, which the loading scene reads.
 */
using UnityEngine;

public class DialogDebug : Dialog {

	public GameObject icon1;
	public GameObject icon2;
	public GameObject icon3;


	void Awake(){
		if (Constants.ITEMS_TO_FIND == 1) {
			this.icon1.SetActive(true);
			this.icon2.SetActive(false);
			this.icon3.SetActive(false);
		}

		// 0 counts as the default 15.
		if (Constants.ITEMS_TO_FIND == 0 || Constants.ITEMS_TO_FIND == 15) {
			this.icon1.SetActive(false);
			this.icon2.SetActive(true);
			this.icon3.SetActive(false);
		}
		
		if (Constants.ITEMS_TO_FIND == 50) {
			this.icon1.SetActive(false);
			this.icon2.SetActive(false);
			this.icon3.SetActive(true);
		}
	}

	public void UnlockAllLevels(){
		SoundManager.PlayBonus ();

		PlayerPrefs.SetInt ("player_level", 25);
		// Marks status and level flags as 1 for levels 1 to Constants.LEVELS.
		for (int i = 1; i <= Constants.LEVELS; i++) {
			PlayerPrefs.SetInt ("CURRENT_LEVEL_STATUS_" + i, 1);
			PlayerPrefs.SetInt ("level_no_" + i, 1);
		}

		Application.LoadLevel ("SceneMenu");
	}

	public void Give1Million(){
		SoundManager.PlayBonus ();
		PanelMoney.Change (1000000);
		this.Hide ();
	}

	public void DebugSelect(){
		SoundManager.PlayBonus ();
		Constants.DEBUG_SELECT = !Constants.DEBUG_SELECT;
		this.Hide ();
	}

	public void Click1(){
		SoundManager.PlayClick ();
		Constants.ITEMS_TO_FIND = 1;
		this.icon1.SetActive(true);
		this.icon2.SetActive(false);
		this.icon3.SetActive(false);
	}

	public void Click15(){
		SoundManager.PlayClick ();
		Constants.ITEMS_TO_FIND = 15;
		this.icon1.SetActive(false);
		this.icon2.SetActive(true);
		this.icon3.SetActive(false);
	}

	public void Click50(){
		SoundManager.PlayClick ();
		Constants.ITEMS_TO_FIND = 50;
		this.icon1.SetActive(false);
		this.icon2.SetActive(false);
		this.icon3.SetActive(true);
	}
	


}
