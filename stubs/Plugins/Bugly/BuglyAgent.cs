// Stand-in for the Bugly crash-report plug-in: logs what it is given and keeps the calls in Calls.
using System.Collections.Generic;
using UnityEngine;

public static class BuglyAgent
{
    public static readonly List<string> Calls = new List<string>();

    private static void Record(string call)
    {
        Calls.Add(call);
        Debug.Log("[Bugly] " + call);
    }

    public static void ConfigDebugMode(bool enable)
    {
        Record("ConfigDebugMode " + enable);
    }

    public static void InitWithAppId(string appId)
    {
        Record("InitWithAppId " + appId);
    }

    public static void EnableExceptionHandler()
    {
        Record("EnableExceptionHandler");
    }
}
