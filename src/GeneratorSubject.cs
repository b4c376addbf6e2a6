/*
 * Picks a subject for a level from a static table that maps levels 1 to 25 to subject ids 1 to 9.
 * Until a level is marked solved, GetCurrentSubject returns the first subject in table order whose
 * found flag is not set in PlayerPrefs. Once all are found, it marks the level solved and returns
 * random ids from then on. The table is built once by the first Awake and shared with the static
 * GetSubject, so some instance's Awake must run before either method is called.
 */
using UnityEngine;
using System.Collections.Generic;

//--------------------------------------
// GeneratorSubject: 
//--------------------------------------
public class GeneratorSubject : MonoBehaviour
{
    /// <summary>
    /// Static and built lazily by CheckLevels, so it stays null until the first Awake on any
    /// instance.
    /// </summary>
    private static Dictionary<int, int[]> levels;

    //--------------------------------------
    //  INITIALIZE
    //--------------------------------------
    void Awake()
    {
        CheckLevels();
    }

    //--------------------------------------
    //  PUBLIC METHODS
    //--------------------------------------
    public int GetCurrentSubject(int level)
    {
        // A solved flag stored in PlayerPrefs sends every later call straight to a random subject,
        // skipping the table scan.
        bool isLevelSolved = PlayerPrefs.GetInt("level_solved_" + level, 0) == 1;
        if (isLevelSolved)
        {
            // The random id comes from RND.Range(1, 50), so it is not limited to the level's own
            // table entries.
            return RND.Range(1, 50);
        }
        else
        {
            int[] subjects = null;
            // The level must be a table key from 1 to 25; otherwise subjects stays null and the
            // Length read below throws NullReferenceException.
            levels.TryGetValue(level, out subjects);
            // Scans in table order, so subjects come out 1, 2, 3 and so on, each one repeating
            // until its found flag is set.
            for (int i = 0; i < subjects.Length; i++)
            {
                bool isFound = PlayerPrefs.GetInt("subject_finded_" + level + "_" + subjects[i], 0) == 1;
                if (!isFound)
                {
                    return subjects[i];
                }
            }
            // Reached only when every subject is found. The flag is written here so later calls
            // take the solved branch, and this call itself already returns a random id.
            PlayerPrefs.SetInt("level_solved_" + level, 1);

            return RND.Range(1, 50);
        }
    }

    public static int GetSubject(int level, int index)
    {
        int[] subjects = null;
        levels.TryGetValue(level, out subjects);
        // The index is 0-based into the level's table, so for levels 1 to 25 it must be 0 to 8;
        // anything else throws IndexOutOfRangeException.
        return subjects[index];
    }

    //----------------------------------------
    void CheckLevels()
    {
        // The null check limits the fill to one pass; a second pass of Add with the same keys
        // would throw ArgumentException.
        if (levels == null)
        {
            levels = new Dictionary<int, int[]>();
            levels.Add(1, new int[] { 1, 2, 3, 4, 5, 6, 7, 8, 9 });
            levels.Add(2, new int[] { 1, 2, 3, 4, 5, 6, 7, 8, 9 });
            levels.Add(3, new int[] { 1, 2, 3, 4, 5, 6, 7, 8, 9 });
            levels.Add(4, new int[] { 1, 2, 3, 4, 5, 6, 7, 8, 9 });
            levels.Add(5, new int[] { 1, 2, 3, 4, 5, 6, 7, 8, 9 });
            levels.Add(6, new int[] { 1, 2, 3, 4, 5, 6, 7, 8, 9 });
            levels.Add(7, new int[] { 1, 2, 3, 4, 5, 6, 7, 8, 9 });
            levels.Add(8, new int[] { 1, 2, 3, 4, 5, 6, 7, 8, 9 });
            levels.Add(9, new int[] { 1, 2, 3, 4, 5, 6, 7, 8, 9 });
            levels.Add(10, new int[] { 1, 2, 3, 4, 5, 6, 7, 8, 9 });
            levels.Add(11, new int[] { 1, 2, 3, 4, 5, 6, 7, 8, 9 });
            levels.Add(12, new int[] { 1, 2, 3, 4, 5, 6, 7, 8, 9 });
            levels.Add(13, new int[] { 1, 2, 3, 4, 5, 6, 7, 8, 9 });
            levels.Add(14, new int[] { 1, 2, 3, 4, 5, 6, 7, 8, 9 });
            levels.Add(15, new int[] { 1, 2, 3, 4, 5, 6, 7, 8, 9 });
            levels.Add(16, new int[] { 1, 2, 3, 4, 5, 6, 7, 8, 9 });
            levels.Add(17, new int[] { 1, 2, 3, 4, 5, 6, 7, 8, 9 });
            levels.Add(18, new int[] { 1, 2, 3, 4, 5, 6, 7, 8, 9 });
            levels.Add(19, new int[] { 1, 2, 3, 4, 5, 6, 7, 8, 9 });
            levels.Add(20, new int[] { 1, 2, 3, 4, 5, 6, 7, 8, 9 });
            levels.Add(21, new int[] { 1, 2, 3, 4, 5, 6, 7, 8, 9 });
            levels.Add(22, new int[] { 1, 2, 3, 4, 5, 6, 7, 8, 9 });
            levels.Add(23, new int[] { 1, 2, 3, 4, 5, 6, 7, 8, 9 });
            levels.Add(24, new int[] { 1, 2, 3, 4, 5, 6, 7, 8, 9 });
            levels.Add(25, new int[] { 1, 2, 3, 4, 5, 6, 7, 8, 9 });
        }
    }
}
