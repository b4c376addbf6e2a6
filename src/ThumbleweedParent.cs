/*
 * In Awake adds position tweens through Anime.AddTransition: a looping pass across the screen on a
 * random row, an eased up-and-down bob, or both, depending on the flags.
 */
using UnityEngine;

public class ThumbleweedParent : MonoBehaviour
{
    public bool isLeftRight;
    public bool isUpDown;

	public float x;
	public float y;
	public float y2;
	public float duration;

	void Awake()
	{
		TweenPosition tween = null;
		x = RND.Range(1000, 2000);
		y = RND.Range(0, 1700) - 850;
		y2 = RND.Range(75, 125);
	    if (isLeftRight)
	    {
	       	// Crossing 2x units takes 30x/r seconds, so speed is r/15 units per second; with x
	       	// 1500 and r 1000 a crossing takes 45 seconds.
	       	duration = 30*x/RND.Range(750, 1250);
			tween = Anime.AddTransition(gameObject, new Vector3(-x, y, -5), new Vector3(x, y, -5), duration);
			tween.style = UITweener.Style.Loop;
		}
	    if (isUpDown)
	    {
	       	// With y2 100 and a roll of 100 each half of the bob takes 2 seconds.
	       	duration = 2f*y2/RND.Range(75, 125);
			tween = Anime.AddTransition(gameObject, new Vector3(0, 0, 0), new Vector3(0, y2, 0), duration);
			tween.style = UITweener.Style.PingPong;
			tween.method = UITweener.Method.EaseInOut;
		}
    }
}
