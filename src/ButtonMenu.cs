/*
 * Swaps a closed menu graphic for an opened one with two chained position tweens. Opening slides
 * the closed graphic by +250 on x and y. Its finish callback, MoveOpen, then slides the opened
 * graphic back from that offset into place. Closing runs the same steps the other way round
 * through MoveClose. The animated flag blocks clicks until the second tween of a chain reports
 * through OnAnimeFinish.
 */
using UnityEngine;

public class ButtonMenu : MonoBehaviour
{
	public GameObject menuClosed;
	public GameObject menuOpened;
	
	/// <summary>
	/// Start fields hold each graphic's position at Awake; Finish fields hold that position shifted
	/// by 250 on x and y.
	/// </summary>
	private Vector3 closedStart;
	private Vector3 closedFinish;
	private Vector3 openedStart;
	private Vector3 openedFinish;
	
	private bool animated = false;
	
	private bool isOpened = false;
	
	public float duration = 0.25f;
	
	void Awake()
	{
		closedStart = menuClosed.transform.localPosition;
		closedFinish = menuClosed.transform.localPosition;
		closedFinish.x +=250;
		closedFinish.y +=250;
		
		openedStart = menuOpened.transform.localPosition;
		openedFinish = menuOpened.transform.localPosition;
		openedFinish.x +=250;
		openedFinish.y +=250;	
		// The opened graphic starts at its shifted position, which matches isOpened being false.
		menuOpened.transform.localPosition = openedFinish;
	}
	
	public void OnMenuClick()
	{
		// Clicks during a chain are dropped; the flag clears only when the second tween finishes.
		if (animated)
		{
			return;
		}
		animated = true;
		
		if (!isOpened)
		{
			isOpened = true;
			// Reuses the tween component if present or adds one. Reset runs before the fields are
			// set, so the tween starts from its beginning.
			TweenPosition tp = menuClosed.GetComponent<TweenPosition>();
	        if (tp == null)
	        {    
	            tp = menuClosed.AddComponent<TweenPosition>();    
	        }
	        
	        tp.Reset();
            tp.from = closedStart;
            tp.to = closedFinish;
            tp.duration = duration;
            tp.method = UITweener.Method.EaseIn;
            tp.style = UITweener.Style.Once;
            // When the tween ends, NGUI sends the named method to this object; MoveOpen is the
            // second half of the opening chain.
            tp.eventReceiver = this.gameObject;
            tp.callWhenFinished = "MoveOpen";
            tp.steeperCurves = true;
            tp.Play(true);
		}
		else
		{
			isOpened = false;
			TweenPosition tp = menuOpened.GetComponent<TweenPosition>();
	        if (tp == null)
	        {    
	            tp = menuOpened.AddComponent<TweenPosition>();    
	        }
	        
	        tp.Reset();
            tp.from = openedStart;
            tp.to = openedFinish;
            tp.duration = duration;
            tp.method = UITweener.Method.EaseIn;
            tp.style = UITweener.Style.Once;
            tp.eventReceiver = this.gameObject;
            // MoveClose is the second half of the closing chain.
            tp.callWhenFinished = "MoveClose";
            tp.Play(true);
		}
		
		
	}
	
	/// <summary>
	/// Brings the opened graphic from its shifted position back to its Awake position, then frees
	/// the button.
	/// </summary>
	public void MoveOpen()
	{
		TweenPosition tp = menuOpened.GetComponent<TweenPosition>();
        if (tp == null)
        {    
            tp = menuOpened.AddComponent<TweenPosition>();    
        }
        
        tp.Reset();
        tp.from = openedFinish;
        tp.to = openedStart;
        tp.duration = duration;
        tp.method = UITweener.Method.EaseIn;
        tp.style = UITweener.Style.Once;
        tp.eventReceiver = this.gameObject;
        tp.callWhenFinished = "OnAnimeFinish";
        tp.Play(true);
	}
	
	/// <summary>
	/// Returns the closed graphic from its shifted position to its Awake position, then frees the
	/// button.
	/// </summary>
	public void MoveClose()
	{
		TweenPosition tp = menuClosed.GetComponent<TweenPosition>();
        if (tp == null)
        {    
            tp = menuClosed.AddComponent<TweenPosition>();    
        }
        
        tp.Reset();
        tp.from = closedFinish;
        tp.to = closedStart;
        tp.duration = duration;
        tp.method = UITweener.Method.EaseIn;
        tp.style = UITweener.Style.Once;
        tp.eventReceiver = this.gameObject;
        tp.callWhenFinished = "OnAnimeFinish";
        tp.Play(true);
	}
	
	public void OnAnimeFinish()
	{
		animated = false;
	}
}
