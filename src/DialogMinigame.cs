/*
 * Restarts the attached minigame, by sending a RestartGame message to its GameObject, each time
 * the dialog has finished showing.
 */
using System;
using UnityEngine;

public class DialogMinigame : Dialog
{
	public GameObject miniGame;
	
	private void Awake()
	{
		this.OnAfterShow += new Dialog.EventHandler(this.AfterShow);
		this.OnBeforeHide += new Dialog.EventHandler(this.BeforeHide);
	}
	
	public void AfterShow()
	{
		this.miniGame.SendMessage("RestartGame");
	}
	
	public void BeforeHide()
	{
	}
}
