/*
 * Swings its object about z from 0 to angle and back, each swing lasting duration seconds with
 * pause seconds before it, the first starting pause seconds after Start.
 */
using UnityEngine;

public class RotateSometime : MonoBehaviour {
	
	private TweenRotation rotation;
	
	public float duration;
	public float pause;
	public float angle; 
	
	void Start () {
		rotation = gameObject.AddComponent<TweenRotation>();
		rotation.eventReceiver = gameObject;
		rotation.method = UITweener.Method.EaseInOut;
		// The cycle runs Step3, Step1Finished, Step2, Step2Finished, linked only by callback and
		// Invoke names.
		Invoke("Step3", pause);
	}
	
	public void Step1Finished() {
		Invoke("Step2", pause);
	}
	
	public void Step2() {
		rotation.Reset();
		rotation.from = new Vector3(0, 0, angle);
		rotation.to = new Vector3(0, 0, 0);
		rotation.duration = duration;
		rotation.callWhenFinished = "Step2Finished";
		rotation.Play(true);
	}
	
	public void Step2Finished() {
		Invoke("Step3", pause);
	}
	
	public void Step3() {
		rotation.Reset();
		rotation.from = new Vector3(0, 0, 0);
		rotation.to = new Vector3(0, 0, angle);
		rotation.duration = duration;
		rotation.callWhenFinished = "Step1Finished";
		rotation.Play(true);
	}
}
