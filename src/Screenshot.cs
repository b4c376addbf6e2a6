/*
 * Activate resets the private played flag; Awake and Update are empty.
 */
using UnityEngine;

public class Screenshot : MonoBehaviour {
	
	private static Screenshot _instance;
	
	private bool played = false;
    
	void Awake() {
	}
	
	
	void Update() {
	}
	
	public void Activate() {
		played = false;
	}
}
