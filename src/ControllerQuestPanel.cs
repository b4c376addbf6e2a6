using UnityEngine;
using System.Collections.Generic;

public class ControllerQuestPanel : MonoBehaviour {

	public GameObject questPrefab;

	public int openedLevels;

	private List<Quest> quests;

	/// <summary>
	/// Read in Awake so openedLevels is filled before any Start runs.
	/// </summary>
	void Awake(){
		openedLevels = Settings.GetOpenedLevels ();
	}

	// Use this for initialization
	void Start () {
		int count = PlayerPrefs.GetInt ("quest_count", 0);
		quests = new List<Quest> ();
	}

	// Update is called once per frame
	void Update () {
		
	}

	void OnDisable() {
	}
}
