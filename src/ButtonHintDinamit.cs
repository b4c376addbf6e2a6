/*
 * Runs the dynamite hint: a click spends one charge stored in PlayerPrefs and starts a countdown
 * that spawns a fading timer digit each second, then calls the controller's FinishBomb and BombAll
 * with the explosion prefab. The charge count is polled four times a second, so the label follows
 * the decrement written by OnClick and any change made elsewhere. For five seconds after a click,
 * further clicks are ignored unless no charges remain. In that case, as with an empty stock, the
 * market dialog opens.
 */
using UnityEngine;

public class ButtonHintDinamit : MonoBehaviour
{
    /// <summary>
    /// Set by a successful click and cleared by ReActivateAgain five seconds later, so only one
    /// countdown can start in that window.
    /// </summary>
    bool activated = false;
	public tk2dTextMesh textCount;
    public ControllerGame controller;
	public DialogMarket dialogMarket;
    public GameObject explosionPrefab;
    public Transform  timerParent;
    public GameObject timer1;
    public GameObject timer2;
    public GameObject timer3;
	
	private int count;
    /// <summary>
    /// Read by Step: 3, 2 and 1 spawn the matching timer digit, and 0 sets off the explosion.
    /// </summary>
    private int counter;
	
	
	private void Start()
	{
		// Defaults to 1 when the key has never been written, so a first run starts with one
		// charge.
		count = PlayerPrefs.GetInt("store_count_6", 1);
		if (textCount != null)
		{
			textCount.text = ""+count;
			textCount.Commit();
			InvokeRepeating("Refresh", 0, 0.25f);
		}
	}
	
	public void Refresh()
	{
		int refreshed = PlayerPrefs.GetInt("store_count_6", 1);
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
    
    /// <summary>
    /// Each call handles one tick and reschedules itself one second later while counter is still
    /// non-negative after the decrement. Trace: OnClick sets 3, so the calls at 0.5, 1.5 and 2.5 s
    /// show digits 3, 2 and 1, the call at 3.5 s explodes, counter reaches -1 and the chain stops.
    /// </summary>
    void Step()
    {
        if (counter == 3)
        {
            SoundManager.PlayBombStep();
            
            GameObject go = (GameObject)Instantiate(timer3);
            go.transform.parent = timerParent;
            go.transform.localPosition = new Vector3(0f, 0f, -50);
            BombTimer bt = go.GetComponent<BombTimer>();
            bt.Kill();
        }
        else  if (counter == 2)
        {
            SoundManager.PlayBombStep();
            
            GameObject go = (GameObject)Instantiate(timer2);
            go.transform.parent = timerParent;
            go.transform.localPosition = new Vector3(0f, 0f, -50);
            BombTimer bt = go.GetComponent<BombTimer>();
            bt.Kill();
        }
        else if (counter == 1)
        {
            SoundManager.PlayBombStep();
            
            GameObject go = (GameObject)Instantiate(timer1);
            go.transform.parent = timerParent;
            go.transform.localPosition = new Vector3(0f, 0f, -50);
            BombTimer bt = go.GetComponent<BombTimer>();
            bt.Kill();
        }
        else
        {
            SoundManager.PlayExplosion();
            controller.FinishBomb();
            controller.BombAll(explosionPrefab);
        }
        counter--;
        
        if (counter >= 0)
        {
            Invoke("Step", 1f);
        }
    }
	
	public void OnClick()
	{
		// Ignored once the level is complete or while the controller reports a bomb as enabled.
		if (controller.IsComplete())
		{
			return;
		}
		
        if (controller.IsBombEnabled())
        {
            return;
        }
        
            
		// Inside the five-second lock, a click only opens the market, and only when no charges
		// remain.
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
            activated = true;
            controller.StartBomb();
            // The first digit shows 0.5 s after the click; the lock is released at 5 s, after the
            // explosion at 3.5 s.
            counter = 3;
            Invoke("Step", 0.5f);
            
            Invoke("ReActivateAgain", 5f);
            
            // Only the stored value is decremented; count and the label catch up at the next
            // Refresh poll.
            PlayerPrefs.SetInt("store_count_6", count-1);
            
            
		}
		else
		{
			SoundManager.OpenMarket();
            dialogMarket.Prepare();
            dialogMarket.Show();
		}
	}
    
    public void ReActivateAgain()
    {
        activated = false;
    }
}
