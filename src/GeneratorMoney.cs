/*
 * Fixed integer formulas for coin rewards, coin costs and bonus coins, computed from their
 * arguments alone.
 */
using UnityEngine;

//--------------------------------------
// GeneratorMoney: 
//--------------------------------------
public class GeneratorMoney
{
    //--------------------------------------
    //  PUBLIC METHODS

    //--------------------------------------
    public static int GetMoney( int level, int mode, int side )
    {
        // Side weighs 5 while level and mode weigh 3; level 2, mode 1, side 1 gives 47 + 6 + 3 + 5
        // = 61.
        return 47 + level * 3 + mode * 3 + side * 5;
    }

    public static int GetRequiredMoney( int level )
    {
        return level;
    }

    public static int GetBonusMoney( int level )
    {
        return 27 + level * 3;
    }
}
