using UnityEngine;

/// <summary>
/// Plain record of the round to play, handed between scenes through ExchangeData.level; unset
/// fields are zero.
/// </summary>
public class LevelData
{
	public int				levelNo;
	/// <summary>
	/// 1 shows the picture as drawn, 2 mirrors it.
	/// </summary>
	public int				side;
	/// <summary>
	/// Search mode 1 to 5, or 6 for one picked at random when the round starts.
	/// </summary>
	public int				mode;
	/// <summary>
	/// Map variant 1 to 3 (MAPS/&lt;levelNo&gt;_&lt;index&gt;).
	/// </summary>
	public int				index;
	public int				requiredMoney;
	public int				requiredEnergy;
	public int				bonusExp;
	public int				bonusMoney;
}
