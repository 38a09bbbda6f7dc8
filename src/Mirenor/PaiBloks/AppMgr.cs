/*
 * Root application module, reached through a static Instance property backed by a mono-singleton
 * at the "[Game]/AppMgr" path. When it awakes it stops the screen from sleeping, and when it
 * starts it adds the StartProcessModule component.
 */
using UnityEngine;
using RalviTor.Core;
using RalviTor.Localize;
using RalviTor.Framework;
using ICSharpCode.SharpZipLib.Zip;
using LitJson;

namespace Mirenor.PaiBloks
{
	[PTMonoSingletonPath("[Game]/AppMgr")]
    public class AppMgr : AbstractModuleMgr, ISingleton
    {
        public AppMgr()
        { }

        public static AppMgr Instance
        {
            get { return PTMonoSingletonProperty<AppMgr>.Instance; }
        }

        public void OnSingletonInit()
        {
        }

        protected override void OnActorAwake()
        {
            Screen.sleepTimeout = SleepTimeout.NeverSleep;
        }

        protected override void OnActorStart()
        {
            AddMonoCom<StartProcessModule>();
        }
    }
}
