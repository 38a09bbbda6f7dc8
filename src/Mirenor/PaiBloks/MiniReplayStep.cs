/*
 * Guide step whose RePlay image restarts the whole guide from its first step through the parent
 * StepMgr, instead of reporting that the step is complete.
 */
using UnityEngine;
using UnityEngine.UI;
using RalviTor.Framework;

namespace Mirenor.PaiBloks
{
    public class MiniReplayStep : MiniStepBase
    {
        private Image mReplay;

        protected override void OnInit()
        {
            base.OnInit();
            mReplay = transform.Find("RePlay").GetComponent<Image>();
            PTUIEventListener.Get(mReplay.gameObject).onClick = OnBtnReplayClick;
        }

        private void OnBtnReplayClick()
        {
            Debug.Log("重开！");
            mStepMgr.ReplayGuide();
        }
    }
}
