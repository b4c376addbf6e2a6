/*
 * Sets up a tk2d sprite ball that shows the sprite named by its index and is bound to a
 * ConnectPair. Awake fetches the sprite before either init method uses it. InitAsMain also adds a
 * scale-in tween and marks the ball main, so a later Init leaves it as it is.
 */
using UnityEngine;

public class ConnectBallSprite : MonoBehaviour
{
	public ConnectPair pair;
	public tk2dSprite sprite;

    const float GAME_WIDTH = 2048;
    const float GAME_HEIGHT = 1200F;
	
	[HideInInspector] public int index = -1;
	
	private TweenScale scale;
	
	public GameObject connector;
	
	public bool main;
	
	public ConnectPath way;
	
	private MiniGameConnect game;
	
	public static int COUNT = 0;
	
	void Awake()
	{
		sprite = GetComponent<tk2dSprite>();
	}
	
	public void InitAsMain(int index, ConnectPair pair)
	{
		this.index = index;
		this.pair = pair;
		sprite.SetSprite(""+index);
		
		Vector3 scaleXY_mul = new Vector3(1, 1, 1);
		float screenWidth = Screen.width;
		float screenHeight = Screen.height;
		const float GAME_ASPECT = GAME_WIDTH / GAME_HEIGHT;
		float screenAspect = screenWidth / screenHeight;
		// On screens narrower than the game aspect, Y is squashed; for example, 1024x768 gives 600
		// / 768 = 0.78125, so the tween ends at (0.95, 0.73125, 0.95).
		if(screenAspect < GAME_ASPECT)
		{
			float screenHeightByMainWidth = screenWidth * GAME_HEIGHT / GAME_WIDTH;
			float mulY = screenHeightByMainWidth / screenHeight;
			scaleXY_mul = new Vector3(1, mulY, 1);
		}
		
		scale = gameObject.AddComponent<TweenScale>();
		scale.from = new Vector3(0.25f, 0.25f, 0.25f);
		scale.to = new Vector3(scaleXY_mul.x - 0.05f, scaleXY_mul.y - 0.05f, 0.95f);
		scale.duration = 0.25f + RND.Range(1, 10) * 0.1f;
		scale.method = UITweener.Method.EaseInOut;
		scale.Play(true);
		
		main = true;
	}
	
	public void Init(int index, ConnectPair pair, MiniGameConnect game)
	{
		// A main ball keeps its index, its pair and a null game.
		if(main) return;
		
		this.index = index;
		this.pair = pair;
		this.game = game;
		sprite.SetSprite(""+index);
		
		main = false;
	}
	
	public string toString()
	{
		return pair.toString();
	}
}
