/*
 * Level-complete dialog. Prepare grants the level's money and experience bonuses and pays the
 * remaining time as extra money. It also picks a one-to-five star rating from the share of level
 * time left, and adds the experience to a saved running total. Once the dialog is shown, a counter
 * ticks the displayed time bonus upward and the stars light up one by one with a coin sound, 0.4 s
 * apart.
 */
using UnityEngine;

public class DialogSuccess : Dialog
{
	public tk2dTextMesh textExpBonus;

	public tk2dTextMesh textMoneyBonus;

	public tk2dTextMesh textBonus;

	public GameObject[] stars;

	private int extraBonus;

	private int extraBonusShow;

	private int starsCount;

	public tk2dTextMesh textTitle;

	public tk2dTextMesh textButtonExit;

	private void Awake()
	{
		OnAfterShow += AfterShow;
		textTitle.text = Texts.Get(Texts.COMPLETE_TITLE);
		textTitle.Commit();
		textButtonExit.text = Texts.Get(Texts.COMPLETE_EXIT);
		textButtonExit.Commit();
	}

	public void Prepare(int time, int time_for_level)
	{
		LevelData level = ExchangeData.level;
		int bonusMoney = level.bonusMoney;
		int bonusExp = level.bonusExp;
		textExpBonus.text = "+" + bonusExp;
		textExpBonus.Commit();
		textMoneyBonus.text = "+" + bonusMoney;
		textMoneyBonus.Commit();
		// Thresholds are fractions of the allowed time. With 100 s allowed, 50 or more seconds
		// left gives 5 stars, 40 to 49 gives 4, 30 to 39 gives 3, 20 to 29 gives 2, and below 20
		// gives 1.
		float fiveStarTime = time_for_level * 0.5f;
		float fourStarTime = time_for_level * 0.4f;
		float threeStarTime = time_for_level * 0.3f;
		float twoStarTime = time_for_level * 0.2f;
		if (time >= fiveStarTime)
		{
			starsCount = 5;
		}
		else if (time >= fourStarTime)
		{
			starsCount = 4;
		}
		else if (time >= threeStarTime)
		{
			starsCount = 3;
		}
		else if (time >= twoStarTime)
		{
			starsCount = 2;
		}
		else
		{
			starsCount = 1;
		}
		// The remaining seconds become extra money on top of bonusMoney, and they are also the end
		// value of the counting animation.
		extraBonus = time;
		extraBonusShow = 0;
		SetText("+1");
		PanelMoney.Change(bonusMoney + extraBonus);
		PanelExperience.Change(bonusExp);
		// TOTAL_BONUS keeps a running sum of experience bonuses across completed levels in
		// PlayerPrefs.
		int totalBonus = PlayerPrefs.GetInt("TOTAL_BONUS", 0);
		PlayerPrefs.SetInt("TOTAL_BONUS", totalBonus + bonusExp);
	}

	public void AfterShow()
	{
		Invoke("StarAnime", 0.4f);
		Invoke("SetBonus", 0.01f);
	}

	/// <summary>
	/// Star n fires (n-1)·0.4 s after this call, which itself starts 0.4 s after showing. Only the
	/// first starsCount stars fire, so stars must hold at least that many objects.
	/// </summary>
	public void StarAnime()
	{
		float firstDelay = 0f;
		float starInterval = 0.4f;
		Invoke("StarAnime1", firstDelay);
		if (starsCount > 1)
		{
			Invoke("StarAnime2", firstDelay + starInterval);
		}
		if (starsCount > 2)
		{
			Invoke("StarAnime3", firstDelay + starInterval * 2f);
		}
		if (starsCount > 3)
		{
			Invoke("StarAnime4", firstDelay + starInterval * 3f);
		}
		if (starsCount > 4)
		{
			Invoke("StarAnime5", firstDelay + starInterval * 4f);
		}
	}

	public void SetText(string text)
	{
		textBonus.text = text;
		textBonus.Commit();
	}

	/// <summary>
	/// Re-invokes itself every 0.01 s until the shown value reaches extraBonus. With extraBonus at
	/// 0 or below, it stops after showing +1.
	/// </summary>
	private void SetBonus()
	{
		extraBonusShow++;
		SetText("+" + extraBonusShow);
		if (extraBonusShow < extraBonus)
		{
			Invoke("SetBonus", 0.01f);
		}
	}

	public void StarAnime1()
	{
		SoundManager.PlayCoin();
		stars[0].SetActive(true);
	}

	public void StarAnime2()
	{
		SoundManager.PlayCoin();
		stars[1].SetActive(true);
	}

	public void StarAnime3()
	{
		SoundManager.PlayCoin();
		stars[2].SetActive(true);
	}

	public void StarAnime4()
	{
		SoundManager.PlayCoin();
		stars[3].SetActive(true);
	}

	public void StarAnime5()
	{
		SoundManager.PlayCoin();
		stars[4].SetActive(true);
	}

	public void ClickMenu()
	{
		SoundManager.PlayClick();
		DestroyWithAlpha.Activate("SceneMenu");
	}
}
