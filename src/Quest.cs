/// <summary>
/// Plain data for one quest; Print logs level, subject, face, mode, side, money, accepted and panel
/// through Log.e, leaving out the other fields.
/// </summary>
public class Quest
{
	public const float TIME = 60.0f;
	public int index;
	public int level;
	public int subject;
	public int face;
	public int mode;
	public int side;
	public int money;
	public int panel;	
	public float time;	
	public bool isMinigame;
	public string text_en;
	public string text_ru;	
	public bool accepted = false;
	
	public void Print() {
		Log.e("Level:" + level + " Subject:" + subject + " Face:" + face + " Mode:" + mode + " Side:" + side + " Money:" + money + " Accepted=" + accepted + " Panel=" + panel);
	}
}
