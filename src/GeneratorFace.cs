/*
 * Hands out face numbers 1 to Constants.FACES in shuffled order, so each appears once per pass
 * before the order is reshuffled. The order lives in a static list shared by every instance, and
 * the position in it is a 1-based cursor saved to and restored from PlayerPrefs. Awake must run
 * before GetCurrentFace, which advances the cursor on every call.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

//--------------------------------------
// GeneratorFace: 
//--------------------------------------
public class GeneratorFace : MonoBehaviour
{
    private int current_face = 0;
    /// <summary>
    /// Static and filled only by the first Awake that finds it null, so every instance walks the
    /// same order.
    /// </summary>
    private static List<int> faces;
    //--------------------------------------
    //  INITIALIZE
    //--------------------------------------
    void Awake()
    {
        if (faces == null)
        {
            faces = new List<int>();
            for (int i = 1; i <= Constants.FACES; i++)
                faces.Add(i);
            Shuffle(faces);
        }

        // The restored value is used as a 1-based index into faces, so it must lie between 1 and
        // Constants.FACES; a first run starts at 1.
        current_face = PlayerPrefs.GetInt("CURRENT_FACE", 1);
    }
    //--------------------------------------
    //  PUBLIC METHODS
    //--------------------------------------
    public int GetCurrentFace()
    {
        
        // Reads at the cursor before advancing it, so with 3 faces the cursor goes 1, 2, 3; the
        // third call then resets it to 1 and reshuffles for the next pass.
        int current = faces[current_face - 1];
        current_face++;
        if (current_face > Constants.FACES)
        {
            current_face = 1;
            Shuffle(faces);
        }
        
        return current;
    }

    //--------------------------------------
    //  SAVE / LOAD  ( PlayerPrefs )
    //--------------------------------------
    void OnDestroy() { Save(); }
    public void Save()
    {
        PlayerPrefs.SetInt("CURRENT_FACE", current_face);
    }

    public static void Shuffle(List<int> list)
    {
        // Seeded from an RND.Range(1, 1000) value, so the order depends on whatever that call
        // returns.
        System.Random rng = new System.Random(RND.Range(1, 1000));
        int n = list.Count;
        // Walks n down from the last slot and swaps slot n with a slot k drawn from the whole
        // list. Lists with fewer than two items are left as they are.
        while (n > 1)
        {
            n--;
            int k = rng.Next(list.Count);
            int value = list[k];
            list[k] = list[n];
            list[n] = value;
        }
    }
}
