// Stand-in for the GameAnalytics SDK (analytics service): design events are kept in order and logged,
// and nothing is sent.
using System.Collections.Generic;
using UnityEngine;

namespace GameAnalyticsSDK
{
    public static class GameAnalytics
    {
        public static readonly List<string> designEvents = new List<string>();

        public static void NewDesignEvent(string eventName)
        {
            designEvents.Add(eventName);
            Debug.Log("GameAnalytics design event " + eventName);
        }
    }
}
