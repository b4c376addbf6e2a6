/*
 * Squashes the y scale on screens narrower than the 2048 by 1200 game shape and leaves wider
 * screens untouched.
 */
using UnityEngine;

public class AntiscaleIPhone : MonoBehaviour
{
	private const float GAME_WIDTH 	= 2048;
	private const float GAME_HEIGHT = 1200;
	

	void Awake ()
	{
		float screen_width			= Screen.width;
		float screen_height 		= Screen.height;
		float game_ratio 			= GAME_WIDTH / GAME_HEIGHT; // 2048 / 1200 = 1.706 (Screen.width / Screen.height)
		float ratio 				= screen_width / screen_height;
		
		if (ratio < game_ratio)	
		{
			// For 1024x768, h = 1024*1200/2048 = 600 and k = 600/768 = 0.78125.
			float h					= screen_width * GAME_HEIGHT / GAME_WIDTH;
			float k					= h / screen_height;
			
			transform.localScale 	= new Vector3(1.0f, k, 1.0f);
		}
	}
}
