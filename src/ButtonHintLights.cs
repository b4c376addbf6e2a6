/*
 * Runs the lights hint: Start creates one lights sprite under parent for each stored charge. Each
 * successful click hands the first sprite the hidden object returned by the controller, the game
 * parent and the bomb prefab, then spends one charge. The count sits in PlayerPrefs, defaults to
 * 10 and is polled every half second. A higher stored value adds sprites for the difference.
 */
using UnityEngine;
using System.Collections.Generic;

public class ButtonHintLights : MonoBehaviour
{
	public tk2dTextMesh textCount;
	public GameObject lightsPrefab;
    public GameObject bombPrefab;
	public Transform parent;
	public Transform gameParent;
	public GameObject probka;
	public ControllerGame controller;
	public DialogMarket dialogMarket;
	
	private int count;
	
	private List<LightsSprite> lights = new List<LightsSprite>();
	
	
	private void Start()
	{
		count = PlayerPrefs.GetInt("store_count_4", 10);
		if (textCount != null)
		{
			textCount.text = ""+count;
			textCount.Commit();
			InvokeRepeating("Refresh", 0, 0.5f);
		}
		// Runs even without a label, so the list starts with exactly count sprites.
		for (int i = 0; i < count; i++)
		{
			GameObject go = (GameObject)Instantiate(lightsPrefab);
			go.transform.parent = parent;
			go.transform.localPosition = new Vector3(0f, 0f, -2f);
			lights.Add(go.GetComponent<LightsSprite>());
		}
	}
	
	public void Refresh()
	{
		int refreshed = PlayerPrefs.GetInt("store_count_4", 10);
		if (refreshed != count)
		{
			// Only growth creates sprites; a lower stored value updates count and the label but
			// leaves the list unchanged.
			if (refreshed > count)
			{
				for (int i = count; i < refreshed; i++)
				{
					GameObject go = (GameObject)Instantiate(lightsPrefab);
					go.transform.parent = parent;
					go.transform.localPosition = new Vector3(0f, 0f, -2f);
					lights.Add(go.GetComponent<LightsSprite>());
				}
			}
			count = refreshed;
			if (textCount != null)
			{
				textCount.text = ""+count;
				textCount.Commit();
			}
		}
	}
	
	public void OnClick()
	{
		if (controller.IsComplete())
		{
			return;
		}
        
        if (controller.IsBombEnabled())
        {
            return;
        }
        
        
		if (count > 0)
		{
            SoundManager.PlayFairyStart();
		    HiddenObject ho = controller.OnClickHint1();
            // When OnClickHint1 returns null, no sprite is used and no charge is spent, though the
            // start sound has already played.
            if (ho != null)
            {
                LightsSprite ls = lights[0];
                ls.Kamikadze(gameParent, ho, bombPrefab);
                // Dropped from the list so the next click takes the next sprite.
                lights.Remove(ls);
                PlayerPrefs.SetInt("store_count_4", count-1);
            }
			// Picks up the new stored value at once instead of waiting for the next poll.
			Refresh();
		}
		else
		{
			SoundManager.OpenMarket();
            dialogMarket.Prepare();
            dialogMarket.Show();
		}
	}
}
