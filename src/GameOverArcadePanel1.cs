using UnityEngine;

/// <summary>
/// The arcade game-over panel: won or lost.
/// </summary>
public class GameOverArcadePanel1 : MonoBehaviour
{
    public bool winnerBool;
}
