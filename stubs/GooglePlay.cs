// Stand-in for Google Play games services: the player is not signed in (STATE_DISCONNECTED) unless
// a test's own call sets the state; calls are logged and no scores are invented.
using UnityEngine;

namespace SA.Common.Pattern
{
    public abstract class Singleton<T> where T : class, new()
    {
        static T instance;

        public static T Instance
        {
            get { return instance ??= new T(); }
        }
    }
}

public enum GPConnectionState
{
    STATE_DISCONNECTED,
    STATE_CONNECTED
}

public static class GooglePlayConnection
{
    public static GPConnectionState State = GPConnectionState.STATE_DISCONNECTED;
}

public class GooglePlayManager : SA.Common.Pattern.Singleton<GooglePlayManager>
{
    public void SubmitScoreById(string leaderboardId, long score, string tag)
    {
        Debug.Log("Play score " + score + " to " + leaderboardId);
    }

    public void LoadScores(string leaderboardId)
    {
        Debug.Log("Play scores asked for " + leaderboardId);
    }
}
