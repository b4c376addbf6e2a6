using UnityEngine;

/// <summary>
/// Hides itself three seconds after each show by scheduling Hide from the before-show event.
/// </summary>
public class DialogInfo : Dialog {

	public DialogInfo(){
	}

	void Awake()
	{
		this.OnBeforeShow += new EventHandler (this.BeforeShow);
	}

	public void BeforeShow(){
		this.Invoke ("Hide", 3);
	}

}
