/*
 * Spins its object about z in endless half turns, each 0.5 s with ease in and out: 0 to 180
 * degrees, a 0.25 s wait, 180 to 360, another wait, then again from 0.
 */
using UnityEngine;

public class RotateAndRotate : MonoBehaviour {
	
	private TweenRotation rotation;

	void Start () {
		rotation = gameObject.AddComponent<TweenRotation>();
		rotation.from = new Vector3(0, 0, 0);
		rotation.to = new Vector3(0, 0, 180);
		rotation.duration = 0.5f;
		rotation.method = UITweener.Method.EaseInOut;
		rotation.eventReceiver = gameObject;
		// The tween calls back by method name and Invoke also takes names, so renaming a Step
		// method breaks the loop.
		rotation.callWhenFinished = "Step1Finished";
		rotation.Play(true);
	}
	
	public void Step1Finished() {
		Invoke("Step2", 0.25f);
	}
	
	public void Step2() {
		rotation.Reset();
		rotation.from = new Vector3(0, 0, 180);
		rotation.to = new Vector3(0, 0, 360);
		rotation.duration = 0.5f;
		rotation.callWhenFinished = "Step2Finished";
		rotation.Play(true);
	}
	
	public void Step2Finished() {
		Invoke("Step3", 0.25f);
	}
	
	public void Step3() {
		rotation.Reset();
		rotation.from = new Vector3(0, 0, 0);
		rotation.to = new Vector3(0, 0, 180);
		rotation.duration = 0.5f;
		rotation.callWhenFinished = "Step1Finished";
		rotation.Play(true);
	}
}
