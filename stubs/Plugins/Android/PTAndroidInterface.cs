// Stand-in for the Android Java side of RalviTor.PTAndroidInterface (com.mirenor.ralvitor.PTAndroidInterface):
// the device is a phone (not a Paibot or Paipad); the activity methods the game calls by name are recorded in Calls.
using System.Collections.Generic;
using UnityEngine;

namespace AndroidJava
{
    [AndroidJavaStandIn("com.mirenor.ralvitor.PTAndroidInterface")]
    public class PTAndroidInterface
    {
        public static readonly List<string> Calls = new List<string>();

        static void Record(string call)
        {
            Calls.Add(call);
            Debug.Log("[Android PTAndroidInterface] " + call);
        }

        public static string getPTDeviceType()
        {
            return "Phone";
        }

        public static void hideMirenorSplash()
        {
            Record("hideMirenorSplash");
        }

        public static void SetPaiBotAngleForGame()
        {
            Record("SetPaiBotAngleForGame");
        }
    }
}
