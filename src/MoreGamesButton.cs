/*
 * Passes clicks on this object to AFServerLib.OpenMoreGames.
 */
using UnityEngine;

public class MoreGamesButton : MonoBehaviour {

    public void OnClick()
    {        
       AFServerLib.OpenMoreGames();
    }
}
