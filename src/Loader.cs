/*
 * Waits one second after Start, then calls StartPro, which Invoke finds by its name string, so
 * renaming that method breaks the call.
 */
using UnityEngine;

public class Loader : MonoBehaviour
{
	public static string SCENE		= string.Empty;
	int	total;
	float t0;

	void Start ()
	{
		Invoke("StartPro", 1.0f);
	}
	
	public void StartPro()
	{}

	public void OnComplete()
	{}
}
