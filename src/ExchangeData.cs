/*
 * Static slots for the current quest and level, shared by all code; they survive scene loads and
 * start null.
 */
using UnityEngine;

public class ExchangeData
{
	public static Quest 		quest;
	public static LevelData		level;
}
