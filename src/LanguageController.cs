/*
 * Language picker with English and Russian markers. Start shows the marker for
 * Translate.Language(), where 0 means English and any other value means Russian.
 */
using UnityEngine;

public class LanguageController : MonoBehaviour
{
	public GameObject selectedEnglish;

	public GameObject selectedRussian;

	private void Start()
	{
		if (Translate.Language() == 0)
		{
			selectedEnglish.SetActive(true);
			selectedRussian.SetActive(false);
		}
		else
		{
			selectedEnglish.SetActive(false);
			selectedRussian.SetActive(true);
		}
	}

	public void SetEnglish()
	{
		SoundManager.PlayClick();
		// Acts only when switching away from the other language, then reloads the menu scene so
		// the captions set in Awake are rebuilt. Clicking the active language only plays the
		// click.
		if (Translate.Language() == 1)
		{
			selectedEnglish.SetActive(true);
			selectedRussian.SetActive(false);
			Translate.Set("en");
			DestroyWithAlpha.Activate("SceneMenu");
		}
	}

	public void SetRussian()
	{
		SoundManager.PlayClick();
		if (Translate.Language() == 0)
		{
			selectedEnglish.SetActive(false);
			selectedRussian.SetActive(true);
			Translate.Set("ru");
			DestroyWithAlpha.Activate("SceneMenu");
		}
	}
}
