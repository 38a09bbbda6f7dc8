/*
 * Starts Umeng Analytics with an app key and channel and turns on its logging. It then draws two
 * buttons that report the start and finish of a named level.
 */
using UnityEngine;

namespace Mirenor.umeng
{
    /**
	 * The sample.
	 * Attached the script in Unity to run.
	 */
    public class Example : MonoBehaviour
    {
        void Start()
        {
            //InitSDK
            Umeng.Analytics.StartWithAppKeyAndChannelId("app key", "App Store");
            Umeng.Analytics.SetLogEnabled(true);

        }

        void OnGUI()
        {

            // Both buttons send the same level name string.
            if (GUI.Button(new Rect(150, 100, 500, 100), "StartLevel"))
            {
                Umeng.GA.StartLevel("your level name");
            }

            if (GUI.Button(new Rect(150, 300, 500, 100), "FinishLevel"))
            {
                Umeng.GA.FinishLevel("your level name");
            }
        }
    }
}
