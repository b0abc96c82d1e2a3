// Stand-in for the Facebook SDK (Facebook.Unity): nothing here starts the SDK, so it is not
// initialised unless a test's own call says so; app events are only logged.
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace Facebook.Unity
{
    public static class FB
    {
        public static bool IsInitialized { get; set; }

        public static void LogAppEvent(string logEvent, float? valueToSum = null, Dictionary<string, object> parameters = null)
        {
            Debug.Log("FB event " + logEvent + " " + string.Join(", ", parameters.Select(p => p.Key + "=" + p.Value)));
        }
    }

    public static class AppEventName
    {
        public const string AchievedLevel = "AchievedLevel";
    }

    public static class AppEventParameterName
    {
        public const string Level = "Level";
    }
}
