/// <summary>
/// Dialog holding a single text mesh; it registers a BeforeShow hook on Awake that does nothing.
/// </summary>
public class DialogText : Dialog
{
	public tk2dTextMesh text;

	private void Awake()
	{
		OnBeforeShow += BeforeShow;
	}

	public void BeforeShow()
	{
	}
}
