using UnityEngine;

/// <summary>
/// questPrefab is exposed here, but Awake and Start do nothing with it.
/// </summary>
public class ControllerMenu : MonoBehaviour {

	public GameObject questPrefab;

	void Awake(){
	}

	// Use this for initialization
	void Start () {

	}


}
