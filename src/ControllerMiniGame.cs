/*
 * Shared mini-game controller for navigation and completion. Home, the Escape/Home/Menu keys and
 * restart show the loading dialog, then reload a scene after 0.5 s. CompleteGame stores one
 * result, guarded by isFinished, and shows the completion dialog after a delay. That dialog's
 * buttons hand the scene load to dialogLoading through its target and message. After OK is
 * accepted, disabled blocks all further input.
 */
using UnityEngine;

public class ControllerMiniGame : MonoBehaviour {

	public ControllerCommonDialog dialogComplete;
	public ControllerCommonDialog dialogLoading;
	public tk2dTextMesh solvedText;
	public tk2dTextMesh solvedTextShadow;

	/// <summary>
	/// Also set by the home and restart paths, so a CompleteGame arriving after leaving is ignored.
	/// </summary>
	public bool isFinished;
	public bool isPaused;
	private int gameResult;
	private bool disabled;

	void Awake(){
		isFinished = false;
	}
	
	public void PlayClick(){
		SoundManager.PlayClick ();
	}
	
	public void OnClickHome(){
		isFinished=true;
		dialogLoading.Show ();
		Invoke ("LoadBack", 0.5f);
	}
	
	public void LoadBack(){
		Application.LoadLevel("SceneMiniGames");
	}

	public void OnClickRestart(){
		isFinished=true;
		dialogLoading.Show ();
		Invoke ("LoadRestart", 0.5f);
	}

	public void LoadRestart(){
		Application.LoadLevel(Application.loadedLevelName);
	}

	void Update() {
		if(Input.GetKeyDown(KeyCode.Escape)
		   || Input.GetKeyDown(KeyCode.Home)
		   || Input.GetKeyDown(KeyCode.Menu))
		{
			EscapeClick();
		}
	}

	public void EscapeClick() {
		if (this.disabled) {
						return;
				}
		SoundManager.PlayClick ();
		this.OnClickHome();
	}
	
	public void OnCompleteOk(){
					if (this.disabled) {
								return;
						}
		SoundManager.PlayClick ();
		// OK acts only after ShowComplete has set isPaused.
		if (isPaused) {
			dialogComplete.Hide();
			disabled=true;
			dialogLoading.target=this.gameObject;
			// Passes LoadBack by name on this object to the loading dialog.
			dialogLoading.message="LoadBack";
			dialogLoading.Show();
		}
	}

	public void OnCompleteRestart(){
					if (this.disabled) {
								return;
						}
		SoundManager.PlayClick ();
		dialogComplete.Hide();
		dialogLoading.target=this.gameObject;
		dialogLoading.message="LoadRestart";
		dialogLoading.Show();
	}
	
	public void CompleteGame(int result){
		if (!isFinished) {
			gameResult=result;
			isFinished=true;
			Invoke("ShowComplete", 1);
		}
	}

	public void CompleteGame(int result, float delay){
		if (!isFinished) {
			gameResult=result;
			isFinished=true;
			Invoke("ShowComplete", delay);
		}
	}
	
	
	/// <summary>
	/// Results 1 to 4 map to Solved, Won, Lost and Draw. Any other value keeps the previous text,
	/// and the shadow always copies the main text.
	/// </summary>
	public void ShowComplete(){
		if (solvedText != null) {
						if (gameResult == 1) {
								solvedText.text = "Solved!";
						}
						
						if (gameResult == 2) {
								solvedText.text = "You Won";
						}
						
						if (gameResult == 3) {
								solvedText.text = "You Lost";
						}
						
						if (gameResult == 4) {
								solvedText.text = "Game Draw";
						}
			
						solvedTextShadow.text = solvedText.text;
			
						solvedText.Commit ();
						solvedTextShadow.Commit ();
				}
		
		SoundManager.PlayWin ();
		isPaused = true;
		dialogComplete.Show ();
	}
}
