/*
 * Runs the magnet hint: the first click with a charge enables the magnet sprite, initializes it
 * with the controller and spends one charge stored in PlayerPrefs. The activated flag is never
 * cleared here. After that, clicks only open the market, and only when no charges remain.
 */
using UnityEngine;

public class ButtonHintMagneto : MonoBehaviour
{
	public tk2dTextMesh textCount;
	public MagnetoSprite magneto;
	private bool activated = false;
	
	public ControllerGame controller;
	public DialogMarket dialogMarket;
	
	private int count;
	
	private void Start()
	{
		// Kept hidden until a click activates it.
		magneto.gameObject.SetActive(false);
		count = PlayerPrefs.GetInt("store_count_5", 1);
		if (textCount != null)
		{
			textCount.text = ""+count;
			textCount.Commit();
			// A quarter-second poll keeps the label in step with the decrement written by OnClick.
			InvokeRepeating("Refresh", 0, 0.25f);
		}
	}
	
	public void Refresh()
	{
		int refreshed = PlayerPrefs.GetInt("store_count_5", 1);
		if (refreshed != count)
		{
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
        
        
		if (activated)
		{
            if (count == 0)
            {
                SoundManager.OpenMarket();
                dialogMarket.Prepare();
                dialogMarket.Show();
            }
			return;
		}
		
		if (count > 0)
		{
			SoundManager.PlayMagneto();
			activated = true;
			magneto.gameObject.SetActive(true);
			magneto.Init(controller);
			// Only PlayerPrefs changes here; count follows at the next Refresh.
			PlayerPrefs.SetInt("store_count_5", count-1);
		}
		else
		{
			SoundManager.OpenMarket();
            dialogMarket.Prepare();
            dialogMarket.Show();
		}
	}
}
