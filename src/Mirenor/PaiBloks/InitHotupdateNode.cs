/*
 * A startup step that attaches the HotUpdate component to the PTUGame singleton's object, which
 * starts the update from that component's Awake. The step finishes once HotUpdate reports
 * Finished.
 */
using UnityEngine;
using RalviTor.Core;
using RalviTor.Common;
using RalviTor;
using RalviTor.Framework;

namespace Mirenor.PaiBloks
{
    public class InitHotupdateNode : ProcessNode
    {
        private HotUpdate mHotUpdate;

        protected override void OnBegin()
        {
            //添加热更新脚本
            GameObject plugin = RalviTor.Framework.PTMonoSingleton<PTUGame>.Instance.gameObject;
            mHotUpdate = plugin.AddComponent<HotUpdate>();
        }

        protected override void OnExecute(float dt)
        {
            // The Unity object test also treats a destroyed component as absent.
            if (mHotUpdate && mHotUpdate.Finished)
            {
                Finished = true;
            }
        }


    }
}
