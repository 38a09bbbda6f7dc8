/*
 * A loading mask that shows a spinning, pulsing circle over a button. Events registered in InitUI
 * arrive at ProcessMsg. The begin event starts the rotation coroutine. The close event stops
 * everything at once, and the close-animation event fades the button out before stopping. The
 * static CircleLoading flag blocks a second start while one is running. The rotation coroutine
 * starts a fade coroutine whenever mCircleState is Bright or Dark, and each fade sets the state to
 * Being while it runs, so fades never overlap. CloseCirclePlay is the common exit: it stops fades,
 * resets state and hides the button.
 */
using UnityEngine;
using System.Collections;
using RalviTor.Core;
using RalviTor.Framework;
using DG.Tweening;

namespace Mirenor.PaiBloks
{
    public class UIMaskLoadingPanel : PTUIBehaviour
    {
        private UIMaskLoadingPanelComponents mUIComponents;
        private UIMaskLoadingPanelData mData;
        /// <summary>
        /// Bright starts a fade toward dim, Dark starts a fade toward full, and Being means a fade
        /// is running, so nothing new starts; CloseCirclePlay resets this to Bright.
        /// </summary>
        private CircleState mCircleState;
        /// <summary>
        /// Alpha the circle dims to, half of full brightness.
        /// </summary>
        private float LIMIT_CIRCLELIGHT_MIN = 0.5f;
        private float CIRCLELIGHT_CHANGE_TIME = 0.5f;
        /// <summary>
        /// Static, so one flag is shared by every instance of this panel.
        /// </summary>
        public static bool CircleLoading;

        protected override void InitUI(IUIData uiData = null)
        {
            mUIComponents = GetComponent<UIMaskLoadingPanelComponents>();
            mData = uiData as UIMaskLoadingPanelData;

            RegisterEvent<UIMaskLoadingPanelEvent>(UIMaskLoadingPanelEvent.BeginCircleLoading);
            RegisterEvent<UIMaskLoadingPanelEvent>(UIMaskLoadingPanelEvent.CloseCircleLoading);
            RegisterEvent<UIMaskLoadingPanelEvent>(UIMaskLoadingPanelEvent.BeginCircleCloseAmi);
        }

        protected override void ProcessMsg(int eventId, RalviTor.Framework.PTMsg msg)
        {
            switch ((UIMaskLoadingPanelEvent)eventId)
            {
                case UIMaskLoadingPanelEvent.BeginCircleLoading:
                    // Without this guard a repeated begin would start a second rotation coroutine,
                    // and the circle would turn twice as fast.
                    if (CircleLoading == true)
                        return;

                    CircleLoading = true;
                    mUIComponents.BtnBlueCircle.gameObject.Show();
                    // The button cannot be clicked while loading; CloseCircleAmi turns it back on
                    // halfway through the fade-out.
                    mUIComponents.BtnBlueCircle.enabled = false;
                    // Restores full opacity, since a previous fade-out left the group at alpha 0
                    // and the circle may have stopped part-way through a dim.
                    mUIComponents.BtnBlueCircle.GetComponent<CanvasGroup>().alpha = 1;
                    mUIComponents.Circle.GetComponent<UnityEngine.UI.Image>().color = new Color(1f, 1f, 1f, 1f);
                    // Started by name so that StopCoroutine with the same string can end it.
                    StartCoroutine("PlayCircleLoadng");
                    break;
                case UIMaskLoadingPanelEvent.CloseCircleLoading:
                    StopCoroutine("PlayCircleLoadng");
                    CloseCirclePlay();
                    break;
                case UIMaskLoadingPanelEvent.BeginCircleCloseAmi:
                    // The flag is cleared when the fade-out starts, not when it ends.
                    CircleLoading = false;
                    StartCoroutine("CloseCircleAmi");
                    break;
                default:
                    break;
            }
        }

        protected override void RegisterUIEvent()
        {
            // A tap stops both the loading and the fade-out coroutines and closes at once.
            mUIComponents.BtnBlueCircle.RegOnClickEvent(() => { StopCoroutine("PlayCircleLoadng"); StopCoroutine("CloseCircleAmi"); CloseCirclePlay(); });
        }

        private void ShowLog(string content)
        {
            Debug.Log("[ UIMaskLoadingPanel:]" + content);
        }

        private IEnumerator CloseCircleAmi()
        {
            // The fade takes 1 s: the button becomes clickable after 0.5 s, and after the full 1 s
            // the loop is stopped and the button hidden.
            mUIComponents.BtnBlueCircle.GetComponent<CanvasGroup>().DOFade(0, 1f);
            yield return new WaitForSeconds(0.5f);
            mUIComponents.BtnBlueCircle.enabled = true;
            yield return new WaitForSeconds(0.5f);
            StopCoroutine("PlayCircleLoadng");
            CloseCirclePlay();
        }

        private IEnumerator PlayCircleLoadng()
        {
            while (true)
            {
                // Clockwise at 150 degrees per second whatever the frame rate; at 60 fps that is
                // 2.5 degrees a frame.
                mUIComponents.Circle.transform.Rotate(0, 0, -150 * Time.deltaTime);
                if (mCircleState == CircleState.Bright)
                {
                    StartCoroutine("CircleToDark");
                }
                else if (mCircleState == CircleState.Dark)
                {
                    StartCoroutine("CircleToBright");
                }
                yield return 0;
            }
        }

        private IEnumerator CircleToDark()
        {
            mUIComponents.Circle.DOFade(LIMIT_CIRCLELIGHT_MIN, CIRCLELIGHT_CHANGE_TIME);
            // Set before yielding, so the next frame of the rotation loop does not start another
            // fade.
            mCircleState = CircleState.Being;
            yield return new WaitForSeconds(CIRCLELIGHT_CHANGE_TIME);
            mCircleState = CircleState.Dark;
        }

        private IEnumerator CircleToBright()
        {
            mUIComponents.Circle.DOFade(1, CIRCLELIGHT_CHANGE_TIME);
            mCircleState = CircleState.Being;
            yield return new WaitForSeconds(CIRCLELIGHT_CHANGE_TIME);
            mCircleState = CircleState.Bright;
        }

        private void CloseCirclePlay()
        {
            StopCoroutine("CircleToDark");
            StopCoroutine("CircleToBright");
            mCircleState = CircleState.Bright;
            CircleLoading = false;
            mUIComponents.BtnBlueCircle.gameObject.Hide();
        }
    }
}
