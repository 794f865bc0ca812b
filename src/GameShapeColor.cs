using UnityEngine;

/// <summary>
/// The shape colour game; its scene is not in this code.
/// </summary>
public class GameShapeColor : MonoBehaviour {
    /// <summary>0 shape, 1 colour, 2 shape and colour; the game scene reads it.</summary>
    public static int gameMode;
}
