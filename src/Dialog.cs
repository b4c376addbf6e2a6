/*
 * Shows and hides a dialog and raises optional events before and after each change. Show activates
 * the object and recenters it on x and y while keeping z. It then grows the window from a quarter
 * of the root's scale to full size over 0.4 seconds with an ease-in-out tween. Hide deactivates
 * the object at once, and Awake calls it, so each dialog starts hidden. Show closes the help
 * window, and its button toggles it.
 */
using UnityEngine;

public class Dialog : MonoBehaviour
{
    public delegate void EventHandler();
    public event EventHandler OnBeforeShow;
    public event EventHandler OnAfterShow;
    public event EventHandler OnBeforeHide;
    public event EventHandler OnAfterHide;
	
	public GameObject window;
	public bool isVisible = false;
	public GameObject helpWindow;
	
    private float duration = 0.4f;
    /// <summary>
    /// Set from the root's local scale on each Show; only its x and y feed the window scale.
    /// </summary>
    private Scaler scaler = new Scaler();
	
	private void Awake()
	{
		Hide();
	}
	
	public void OnClickHelp()
	{
		if (helpWindow != null)
		{
			SoundManager.PlayClick();
			helpWindow.SetActive(!helpWindow.activeSelf);
		}
	}

    public void Show()
    {
		if (helpWindow != null)
		{
			helpWindow.SetActive(false);
		}
		
        if (OnBeforeShow != null)
        {
            OnBeforeShow();
        }

        // The object is activated before the tween is set up, since components on an inactive
        // object do not update.
        gameObject.SetActive(true);
        scaler.Set(transform.localScale);
        // Sets the starting scale at a quarter of the root scale before the tween.
        if (window != null)
            window.transform.localScale = new Vector3(scaler.x * 0.25f, scaler.y * 0.25f, 1f);
        float z = transform.localPosition.z;
        transform.localPosition = new Vector3(0f, 0f, z);
		
        if (window != null)
        {
            TweenScale tw = window.GetComponent<TweenScale>();
            if (tw == null)
            {    
                tw = window.AddComponent<TweenScale>();    
            }
            
            tw.Reset();
            tw.duration = duration;
            tw.method = UITweener.Method.EaseInOut;
            // Example: a root scale of (2, 2, 1) tweens the window from (0.5, 0.5, 1) to (2, 2,
            // 1); window z is always forced to 1.
            tw.from = new Vector3(scaler.x * 0.25f, scaler.y * 0.25f, 1f);
            tw.to = new Vector3(scaler.x, scaler.y, 1f);
            
            tw.Play(true);
        }
        
        if (OnAfterShow != null)
        {
            OnAfterShow();
        }

        isVisible = true;
    }

    public void Hide()
    {
        if (OnBeforeHide != null)
        {
            OnBeforeHide();
        }

        gameObject.SetActive(false);
        
        if (OnAfterHide != null)
        {
            OnAfterHide();
        }

        isVisible = false;
    }

    public void OnClickClose()
    {
        SoundManager.PlayClick();
        Hide();
    }
}
