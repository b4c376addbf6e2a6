/*
 * Fixed integer formulas for experience rewards, energy costs, experience thresholds and energy
 * capacity, all computed from their arguments without stored state. The only shared value is the
 * mutable ENERGY_ON_START.
 */
using UnityEngine;

//--------------------------------------
// GeneratorExp: 
//--------------------------------------
public class GeneratorExp
{
    /// <summary>
    /// Public and not readonly, so a change made anywhere at runtime shifts every later
    /// GetEnergyCount result.
    /// </summary>
    public static int ENERGY_ON_START = 40;

    //--------------------------------------
    //  PUBLIC METHODS
    //--------------------------------------
    public static int GetExp( Quest quest )
    {
        // Level, mode and side each add 10 to a base of 100; level 3, mode 2, side 1 gives 100 +
        // 30 + 20 + 10 = 160.
        return 100 + quest.level * 10 + quest.mode * 10 + quest.side * 10;
    }

    public static int GetBonusExp( int level )
    {
        return 50 + level * 10;
    }

    public static int GetRequiredEnergy( int level )
    {
        return level;
    }

    public static int GetNextExpCount(int playerLevel)
    {
        // Level 0 needs nothing and level 1 needs 130; from level 2 on the amount grows by 180 per
        // level, so level 4 needs 3 * 180 = 540.
        if (playerLevel == 0)
            return 0;
        else if (playerLevel == 1)
            return 130;
        else
            return (playerLevel - 1) * 180;
    }

    public static int GetEnergyCount(int playerLevel)
    {
        // Five per player level on top of the starting amount, so player level 2 gets 40 + 10 =
        // 50.
        return ENERGY_ON_START + playerLevel * 5;
    }
}
