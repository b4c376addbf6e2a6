/*
 * Tracks a mode for each level from 1 to Constants.LEVELS. An unfinished level hands out modes 1,
 * 2, 3 and so on in sequence. Once its mode passes 5 the level is marked finished, and from then
 * on each call returns a random mode from 1 to 5. The finished flags and the sequence positions of
 * unfinished levels are loaded in Awake and written back by Save.
 */
using UnityEngine;

//--------------------------------------
// GeneratorMode: 
//--------------------------------------
public class GeneratorMode : MonoBehaviour
{
    /// <summary>
    /// Sized 22 and indexed from 1, so Constants.LEVELS and any level passed in must be at most 21;
    /// slot 0 is never used.
    /// </summary>
    bool[] current_level_status = new bool[22];
    int[] current_level_mode = new int[22];

    //--------------------------------------
    //  INITIALIZE
    //--------------------------------------
    void Awake()
    {
        for (int i = 1; i <= Constants.LEVELS; i++)
        {
            current_level_status[i] = PlayerPrefs.GetInt("CURRENT_LEVEL_STATUS_" + i, 0) == 1;
            
            if (!current_level_status[i])
            {
                // Only unfinished levels load a mode, defaulting to 1. A finished level keeps 0
                // here because its mode is drawn at random.
                current_level_mode[i] = PlayerPrefs.GetInt("CURRENT_LEVEL_MODE_" + i, 1);
            }
        }
    }

    //--------------------------------------
    //  PUBLIC METHODS
    //--------------------------------------
    public int GetCurrentMode(int level)
    {
        int current = current_level_mode[level];

        // The sixth call on a fresh level reads 6, so the level is marked finished here and that
        // same call already gets a random mode.
        if (current > 5)
            current_level_status[level] = true;

        if (current_level_status[level])
        {
            // The draw is split into bands of 20: 20 or less gives mode 1, 21 to 40 gives 2, and
            // so on, with anything above 80 giving 5.
            int rnd = RND.Range(1, 100);
            if (rnd <= 20)
            {
                current = 1;
            }
            else
            if (20 < rnd && rnd <= 40)
            {
                current = 2;
            }
            else
            if (40 < rnd && rnd <= 60)
            {
                current = 3;
            }
            else
            if (60 < rnd && rnd <= 80)
            {
                current = 4;
            }
            else
            {
                current = 5;
            }
            
        }
        else
        {
            // The stored mode moves ahead while the old value is returned, so successive calls
            // give 1, 2, 3, 4, 5.
            current_level_mode[level]++;
        }
        return current;
    }

    //--------------------------------------
    //  SAVE / LOAD  ( PlayerPrefs )
    //--------------------------------------
    void OnDestroy() { Save(); }
    public void Save()
    {
        for (int i = 1; i <= Constants.LEVELS; i++)
        {
            // The finished flag is written for every level, but the mode only for unfinished ones,
            // which matches what Awake reads back.
            PlayerPrefs.SetInt("CURRENT_LEVEL_STATUS_" + i, current_level_status[i] ? 1 : 0);
            if (!current_level_status[i])
            {
                PlayerPrefs.SetInt("CURRENT_LEVEL_MODE_" + i, current_level_mode[i]);
            }
        }
        
    }
}
