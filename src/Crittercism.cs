/*
 * Survives scene loads as a single instance and, on first wake, passes the inspector app_id to the
 * native initCrittercism call, discarding the returned bool.
 */
using UnityEngine;

public class Crittercism : MonoBehaviour
{
	public string app_id 				= "YOUR_CRITTERCISM_APP_ID";
	private static Crittercism _instance;

	void Awake()
	{
		if (_instance)
		{
			Destroy(gameObject);
			return;	
		}
		_instance = this;
		
		DontDestroyOnLoad(gameObject);
		
		Initialize(app_id);
	} 
	
	public bool Initialize(string app_id)
	{
		AndroidJavaClass javaClass 	= new AndroidJavaClass("com.brinerel.unitymessaging.UnityMessaging");
		return javaClass.CallStatic<bool>("initCrittercism", app_id);
	}
}
