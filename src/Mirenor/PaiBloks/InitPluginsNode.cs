/*
 * A startup step that starts crash reporting and analytics, one per OnExecute call: Bugly first,
 * then Umeng.
 */
using UnityEngine;
using RalviTor.Core;
using RalviTor;
using RalviTor.Framework;
using RalviTor.Localize;
using System.Collections.Generic;
using System;

namespace Mirenor.PaiBloks
{
    public class InitPluginsNode : ProcessNode
    {
        private Queue<Action> mPlugins;
        //Bugly
        private const string BuglyAppIDForiOS = "YOUR_BUGLY_IOS_APP_ID";
        private const string BuglyAppIDForAndroid = "YOUR_BUGLY_ANDROID_APP_ID";

        protected override void OnBegin()
        {
            mPlugins = new Queue<Action>();
            mPlugins.Enqueue(()=>{
                AddBugly();
            });
            mPlugins.Enqueue(()=>{
                AddUmeng();
            });
            mPlugins.Enqueue(()=>{
                PTMonoSingleton<PTUGame>.Instance.gameObject.AddComponent<RalviTor.FAQ.PTFAQConfig>().LoadConfig(Resources.Load<TextAsset>("PTFAQNetConfig").text);
            });
        }

        protected override void OnExecute(float dt)
        {
            mPlugins.Dequeue()();
            if (mPlugins.Count == 0)
            {
                Finished = true;
            }
        }

        #region 内部方法
        /// <summary>
        /// Bugly runs with debug mode off, using the app ID for the mobile platform. Any other
        /// platform only gets Bugly's exception handler, with no app ID.
        /// </summary>
        private void AddBugly()
        {
            BuglyAgent.ConfigDebugMode(false);
            if (PlatformHelper.IsIPhone || PlatformHelper.IsiOS)
            {
                BuglyAgent.InitWithAppId(BuglyAppIDForiOS);
            }
            else if (PlatformHelper.IsAndroid)
            {
                BuglyAgent.InitWithAppId(BuglyAppIDForAndroid);
            }
            else
            {
                BuglyAgent.EnableExceptionHandler();
            }
        }

        private void AddUmeng()
        {
            if (PlatformHelper.IsAndroid)
            {
                // The Android channel name is read from a text resource named Chanel; if that
                // resource cannot be loaded, this step throws.
                var chanelName = Resources.Load<TextAsset>("Chanel").text;
                Umeng.Analytics.StartWithAppKeyAndChannelId("YOUR_UMENG_ANDROID_APP_KEY", chanelName);
            }
            else if (PlatformHelper.IsiOS)
            {
                // On iOS the channel is "App Store " followed by the language manager's Suffix;
                // other platforms start no analytics.
                Umeng.Analytics.StartWithAppKeyAndChannelId("YOUR_UMENG_IOS_APP_KEY",  "App Store " + PTLanguageManager.Instance.Suffix);
            }
        }
        #endregion


    }
}
