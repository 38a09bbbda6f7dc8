// Stand-in for the Umeng analytics plug-in: Analytics and GA log what they are given and keep the calls in Analytics.Calls.
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace Umeng
{
    public class Analytics
    {
        public static readonly List<string> Calls = new List<string>();

        /// <summary>
        /// Only logs and keeps the call here; the plug-in passes it to the native Umeng SDK, which
        /// reports to Umeng's service.
        /// </summary>
        internal static void Record(string call)
        {
            Calls.Add(call);
            Debug.Log("[Umeng] " + call);
        }

        public static void StartWithAppKeyAndChannelId(string appKey, string channelId)
        {
            Record("StartWithAppKeyAndChannelId " + appKey + " " + channelId);
        }

        public static void SetLogEnabled(bool value)
        {
            Record("SetLogEnabled " + value);
        }

        public static void PageBegin(string pageName)
        {
            Record("PageBegin " + pageName);
        }

        public static void PageEnd(string pageName)
        {
            Record("PageEnd " + pageName);
        }

        public static void Event(string eventId, Dictionary<string, string> attributes)
        {
            Record("Event " + eventId + " " + string.Join(",", attributes.Select(p => p.Key + "=" + p.Value)));
        }
    }

    public class GA : Analytics
    {
        public static void StartLevel(string level)
        {
            Record("StartLevel " + level);
        }

        public static void FinishLevel(string level)
        {
            Record("FinishLevel " + level);
        }
    }
}
