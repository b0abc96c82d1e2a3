using UnityEngine;

/// <summary>
/// Unlocks one more trick each time a jump is cleared for the first time.
/// </summary>
public class Unlock : MonoBehaviour
{
    public int movesunlocked;

    Game game;

    void Start()
    {
        game = FindObjectOfType<Game>();
        movesunlocked = PlayerPrefs.GetInt("howManyUnlocks", 0);
    }

    /// <summary>
    /// Called after each successful landing. A jump ("L{Level}J{JumpNumber}") with no saved score
    /// is a first clear. Classic mode banks the jump here. Then the complete sequence starts.
    /// </summary>
    public void checkUnlock()
    {
        string key = "L" + game.Level + "J" + game.JumpNumber;
        bool firstClear = PlayerPrefs.GetInt(key, 0) == 0;

        if (game.gameMode == 0)
        {
            game.ScoretoPrefs();
        }

        if (firstClear && movesunlocked < 9)
        {
            movesunlocked = movesunlocked + 1;
            PlayerPrefs.SetInt("howManyUnlocks", movesunlocked);
            game.howManyUnlocks = movesunlocked;
            Debug.Log("Unlocked " + game.Moves1[movesunlocked]);
        }

        game.startCompleteCoroutine();
    }
}
