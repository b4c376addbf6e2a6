/*
 * One lamp in a lights-out grid, which passes its clicks to the controller and keeps its on/off
 * state in step with the candle sprite shown.
 */
using UnityEngine;

public class Lamp : MonoBehaviour {
	public MiniGameLightsOut controller;
	public tk2dSprite sprite;
	private static string SPRITE_OFF = "candle-2";
	private static string SPRITE_ON = "candle-1";
	public int row;
	public int col;
	private bool isOn = false; // Is this lamp on?

	void Awake() {
		sprite = GetComponent<tk2dSprite>();
	}

	public void OnClick(){
		controller.OnLampClick(this);
	}

	public void Init(int row,int col){
		this.row = row;
		this.col = col;
	}

	public void on(){
		sprite.SetSprite(SPRITE_ON);
		isOn = true;
	}
	
	/// <summary>
	/// Flips the state through on() or off(), so the sprite and isOn always change together.
	/// </summary>
	public void invert(){
		if (isOn){
			off();
		} else {
			on();
		}
	}

	public void off(){
		sprite.SetSprite(SPRITE_OFF);
		isOn = false;
	}

	public bool isOff(){
		return !isOn;
	}
}
