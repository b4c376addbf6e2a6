/*
 * Keeps the last-awakened instance in a static field so ShowStatic and HideStatic can reach it.
 * Both do nothing when there is none, and OnDestroy clears it.
 */
using UnityEngine;

public class DialogInfoPanel : Dialog {

	private static DialogInfoPanel instance;

	void Awake(){
		instance = this;
	}


	void OnDestroy(){
		instance = null;
	}

	public static void ShowStatic(){
		if (instance != null) {
			instance.Show ();
		}
	}


	public static void HideStatic(){
		if (instance != null) {
			instance.Hide ();
		}
	}


}
