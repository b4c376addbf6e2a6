/*
 * Awake hides both objects, then Off and On call each other through Invoke, so the pair blinks
 * without end.
 */
using UnityEngine;

public class ButtonAnimeSprite : MonoBehaviour
{
	public GameObject anime1;
	public GameObject anime2;
	
	private void Awake()
	{
		Off();
	}
	
	private void On()
	{
		anime1.SetActive(true);
		anime2.SetActive(true);
		Invoke("Off", 1);
	}
	
	private void Off()
	{
		anime1.SetActive(false);
		anime2.SetActive(false);
		// Shown for one second, hidden for 1 plus the random value modulo 5 seconds.
		Invoke("On", 1+ RND.Range(1, 100) % 5);
	}
}
