/*
 * Guide step that loops a Spine animation while shown and ends the step when BtnNext is clicked.
 */
using UnityEngine;
using UnityEngine.UI;
using RalviTor.Framework;

namespace Mirenor.PaiBloks
{
    public class MiniSpineStep : MiniStepBase
    {
        private Button mBtnNext;
        private SpinePlayer mSpinePlayer;

        /// <summary>
        /// Animation Name
        /// </summary>
        public string AnimName = string.Empty;

        protected override void OnInit()
        {
            mBtnNext = transform.Find("BtnNext").GetComponent<Button>();
            mBtnNext.onClick.AddListener(TriggerStepOver);

            mSpinePlayer = GetComponentInChildren<SpinePlayer>();
        }

        protected override void OnRefresh()
        {
            // This runs on every SetData, so a reused step restarts its looped animation. AnimName
            // comes from the component, not from StepInfo.
            mSpinePlayer.Play(AnimName, true);
        }

        private void TriggerStepOver()
        {
            Debug.LogFormat("{0} 步骤结束！", mStepInfo.Name);
            PlaySound("BUTTON");
            // The callback makes StepMgr close this step and show the next one or end the guide,
            // so the animation stops only after that switch.
            OnStepOver.InvokeSafely();
            mSpinePlayer.Stop();
        }

        protected void PlaySound(string name = "BUTTON") {
            if (string.IsNullOrEmpty(name))
                return;

            PTUIManager.Instance.SendMsg(new AudioVoiceMsg(name));
        }
    }
}
