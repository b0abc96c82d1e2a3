using UnityEngine;

/// <summary>
/// The leaderboards: one id for each level, set in the scene.
/// </summary>
public class PlayServiceCustomLBNew : MonoBehaviour
{
    public string[] leaderboards;

    Game game;

    void Start()
    {
        game = FindObjectOfType<Game>();
    }

    public void SetLeaderboardID()
    {
        game.LEADERBOARD_ID = leaderboards[game.Level];
    }

    public void LoadScore()
    {
        if (GooglePlayConnection.State == GPConnectionState.STATE_CONNECTED)
        {
            GooglePlayManager.Instance.LoadScores(game.LEADERBOARD_ID);
        }
    }
}
