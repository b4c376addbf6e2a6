/// <summary>
/// Holds one public static array of 32 ascending integers, Level1.
/// </summary>
public class QuestObjects
{
	public static int[] Level1 = new int[]{1, 2, 3, 5, 6, 7, 8, 9, 10, 12, 13, 14, 15, 16, 17, 18, 19, 23, 24, 25, 26, 29, 30, 33, 34, 37, 40, 46, 47, 48, 49, 50};
}
