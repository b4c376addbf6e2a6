using UnityEngine;

/// <summary>
/// A bonus puzzle as a mini-game tile refers to it. Only the type is used: MiniGameSprite holds
/// one and its Init takes one, and neither reads anything from it.
/// </summary>
public class MiniGame
{
}
