/*
 * Hands out level numbers in a repeating cycle whose top is the player's level, capped at 25. When
 * the cycle passes the top it restarts a few levels below it. The level cursor and a separate call
 * counter are loaded in Awake and written back by Save, which also runs on destroy.
 */
using UnityEngine;

//--------------------------------------
// GeneratorLevel: 
//--------------------------------------
public class GeneratorLevel : MonoBehaviour
{
    /// <summary>
    /// Static, so the raise to 10 in Awake applies to every instance and stays for the rest of the
    /// run.
    /// </summary>
    public static int EXTRA_LEVELS_AFTER = 5;

    public int current_level_no = 0;
    private int generatedCount;

    //--------------------------------------
    //  INITIALIZE
    //--------------------------------------
    void Awake()
    {
        // A first run starts at level 1 with the counter at 0.
        current_level_no = PlayerPrefs.GetInt("CURRENT_LEVEL_NO", 1);
        generatedCount = PlayerPrefs.GetInt("GENERATOR_COUNTER", 0);

        if (AFServerLib.DEVICE_TYPE == AFServerLib.GOOGLE && Billing.isSupported)
        {
            EXTRA_LEVELS_AFTER = 10;
        }
    }

    //--------------------------------------
    //  PUBLIC METHODS
    //--------------------------------------
    public int GetCurrentLevel()
    {
        // The counter counts calls and returns to 0 when it reaches EXTRA_LEVELS_AFTER, so it
        // cycles through 0 to EXTRA_LEVELS_AFTER - 1. It is saved along with the level.
        generatedCount++;
        if (generatedCount >= EXTRA_LEVELS_AFTER)
        {
            generatedCount = 0;
        }

        int current = current_level_no;
        // With player level 10, max is 10: returning 10 moves the cursor to 11, which is past max,
        // so it restarts at max(1, 3) = 3. With player level 5 the restart is max(1, -2) = 1.
        int max = Mathf.Min(25, PanelExperience.player_level);
        current_level_no++;
        if (current_level_no > max)
        {
            // Mathf.Max keeps the restart point at 1 or above when max is below 8.
            current_level_no = Mathf.Max(1, max - 7);
        }
        return current;
    }

    //--------------------------------------
    //  SAVE / LOAD  ( PlayerPrefs )
    //--------------------------------------
    void OnDestroy() { Save(); }
    public void Save()
    {
        PlayerPrefs.SetInt("CURRENT_LEVEL_NO", current_level_no);
        PlayerPrefs.SetInt("GENERATOR_COUNTER", generatedCount);
    }
}
