/*
 * Reward dialog. Awake sets the localized title and OK text. PrepareIAP shows a coin amount, shows
 * the coin icon and credits the coins at once. Prepare handles items 1 to 6 and item 7: it shows
 * the item, raises its saved store count (item 7 credits 5,000 coins with animation instead), and
 * starts a pulsing scale tween on the visible icon.
 */
using UnityEngine;

public class DialogBonus : Dialog {

	public tk2dTextMesh textTitle;
	public tk2dTextMesh textOk;
	public tk2dTextMesh textMessage;
	public tk2dTextMesh textCount;
	public GameObject[] icons;

	void Awake(){
		textTitle.text=Texts.Get(Texts.BONUS_TITLE);
		textTitle.Commit ();
		textOk.text=Texts.Get(Texts.BONUS_OK);
		textOk.Commit ();		
	}

	public void PrepareIAP(int count, bool free){
		textCount.text="+"+PanelMoney.Format(count);
		textCount.Commit ();
		// Amounts of a million or more use a smaller text scale.
		if (count >= 1000000) {
			textCount.scale=new Vector3(1.7f, 1.7f, 1.0f);
		} else {
			textCount.scale=new Vector3(2f, 2f, 2.0f);
		}

		if (free) {
			textMessage.text = Texts.Get (Texts.BONUS_FREE);
		} else {
			textMessage.text = Texts.Get (Texts.BONUS_PURCHASE);
		}
		textMessage.Commit ();

		for (int i=0; i<icons.Length; i++){
			icons[i].SetActive(false);
		}
		// icons needs at least seven entries. Entry 6 is the coin icon, and Prepare uses it for
		// item 7 too.
		icons [6].SetActive (true);
		PanelMoney.Change (count);
	}

	public void Prepare(int index, int type){
		GameObject go = null;
		for (int i=0; i<icons.Length; i++){
			icons[i].SetActive(false);		
		}
		textCount.scale=new Vector3(2f, 2f, 2.0f);

		if (index >= 1 && index <= 6) {
						textCount.text="+1";
						textCount.Commit ();
						// Type 1 thanks, type 2 is ten times, type 3 is the mini-game. Any other
						// type keeps the previous message.
						if (type == 1) {
								textMessage.text = Texts.Get (Texts.BONUS_THANKS);
						} else if (type == 2) {
								textMessage.text = Texts.Get (Texts.BONUS_10_TIMES);
						} else if (type == 3) {
								textMessage.text = Texts.Get (Texts.BONUS_MINIGAME);
						}

						textMessage.Commit ();
						icons[index - 1].SetActive (true);
						go = icons[index - 1];
				}
		// Unset counts start from different defaults per item: 3, 0, 0, 10, 1, 1. So the first
		// bonus for item 1 saves 4.
		if (index == 1) {
			int count = PlayerPrefs.GetInt("store_count_1", 3);
			PlayerPrefs.SetInt("store_count_1", count + 1);
		}

		if (index == 2) {
			int count = PlayerPrefs.GetInt("store_count_2", 0);
			PlayerPrefs.SetInt("store_count_2", count + 1);
		}

		if (index == 3) {
			int count = PlayerPrefs.GetInt("store_count_3", 0);
			PlayerPrefs.SetInt("store_count_3", count + 1);
		}

		if (index == 4) {
			int count = PlayerPrefs.GetInt("store_count_4", 10);
			PlayerPrefs.SetInt("store_count_4", count + 1);
		}

		if (index == 5) {
			int count = PlayerPrefs.GetInt("store_count_5", 1);
			PlayerPrefs.SetInt("store_count_5", count + 1);
		}

		if (index == 6) {
			int count = PlayerPrefs.GetInt("store_count_6", 1);
			PlayerPrefs.SetInt("store_count_6", count + 1);
		}


		if (index == 7) {
			textCount.text="+5.000";
			textCount.Commit ();
			if (type == 1) {
				textMessage.text = Texts.Get (Texts.BONUS_THANKS);
			} else if (type == 2) {
				textMessage.text = Texts.Get (Texts.BONUS_10_TIMES);
			} else if (type == 3) {
				textMessage.text = Texts.Get (Texts.BONUS_MINIGAME);
			}
			
			textMessage.Commit ();

			icons [6].SetActive (true);
			PanelMoney.ChangeAnimated (5000);
			go = icons [6];
		}

		// go is set only for index 1 to 7, so Prepare expects an index in that range.
		TweenScale tweenScale = go.GetComponent<TweenScale>();
		if(tweenScale==null) {
			tweenScale = go.AddComponent <TweenScale>();
		}
		
		tweenScale.Reset();
		float pulseScale = 1.1f;
		tweenScale.from = new Vector3(pulseScale, pulseScale, 1);
		tweenScale.to= new Vector3(1, 1, 1);
		
		tweenScale.duration = 0.9f;
		tweenScale.method = UITweener.Method.EaseIn;
		// Pulses between 1.1 and 1 over 0.9 s each way.
		tweenScale.style = UITweener.Style.PingPong;
		
		tweenScale.Play (true);
	}

}
