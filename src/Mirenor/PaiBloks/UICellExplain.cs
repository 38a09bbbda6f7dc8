/*
 * Runs a two-step explanation dialog whose widgets come from a UICellExplainComponents on the same
 * object. InitUI fetches those components and fills both step pages from GameDataModule text, and
 * RegisterUIEvent dereferences mUIComponents, so it relies on InitUI having run first. Every
 * button first plays the BUTTON sound. Explain and ReScan open the explanation at step one, Next
 * and Previous swap the step pages, and OK, Complete and Cancel close the dialog.
 */
using System;
using RalviTor.Framework;
using UnityEngine;
using UnityEngine.Events;
namespace Mirenor.PaiBloks
{
    public class UICellExplain : PTUIBehaviour
    {
        #region 成员变量
        private UICellExplainComponents mUIComponents;
        #endregion
        #region 系统函数
        protected override void InitUI(IUIData uiData = null)
        {
            mUIComponents = GetComponent<UICellExplainComponents>();
            InitExplain();
        }
        protected override void ProcessMsg(int eventId, PTMsg msg)
        {
        }
        protected override void RegisterUIEvent()
        {
            // Passed as the second argument of each RegOnClickEvent so every button plays the same
            // click sound.
            UnityAction action = () =>
            {
                SendMsg(new AudioSoundMsg("BUTTON"));
            };

            mUIComponents.BtnOK.RegOnClickEvent(CloseSelf, action);
            mUIComponents.BtnExplain.RegOnClickEvent(ShowExplainPlane, action);
            mUIComponents.BtnNext.RegOnClickEvent(() =>
            {
                mUIComponents.SecondStepPlane.gameObject.SetActive(true);
                mUIComponents.FirstStepPlane.gameObject.SetActive(false);
            }, action);
            mUIComponents.BtnPrevious.RegOnClickEvent(() =>
            {
                mUIComponents.SecondStepPlane.gameObject.SetActive(false);
                mUIComponents.FirstStepPlane.gameObject.SetActive(true);
            }, action);
            mUIComponents.BtnComplete.RegOnClickEvent(CloseSelf, action);
            mUIComponents.BtnReScan.RegOnClickEvent(ShowExplainPlane, action);
            mUIComponents.BtnCancle.RegOnClickEvent(CloseSelf, action);
        }
        #endregion
        #region 自定义函数
        /// <summary>
        /// Always resets to the first step, so reopening after a finished walkthrough does not land
        /// on step two.
        /// </summary>
        private void ShowExplainPlane()
        {
            mUIComponents.PromptPlane.Hide();
            mUIComponents.FirstStepPlane.gameObject.SetActive(true);
            mUIComponents.SecondStepPlane.gameObject.SetActive(false);
            mUIComponents.ExplainPlane.gameObject.SetActive(true);
        }

        private void InitExplain()
        {
            mUIComponents.FirstStepText.text = string.Empty;
            mUIComponents.SecondStepText.text = string.Empty;
            mUIComponents.FirstStepTitle.text = GameDataModule.CellFirstTitle;
            // {0} is the line break and {1} to {4} are the four step strings, giving lines
            // "1.<step one>" through "4.<step four>"; the second step page uses the same pattern
            // with three lines.
            mUIComponents.FirstStepText.text = string.Format("1.{1}{0}2.{2}{0}3.{3}{0}4.{4}",Environment.NewLine,
                GameDataModule.CellFirstStepOne,GameDataModule.CellFirstStepTwo,GameDataModule.CellFirstStepThree,GameDataModule.CellFirstStepFour);
            mUIComponents.SecondStepTitle.text =GameDataModule.CellSecondTitle;
            mUIComponents.SecondStepText.text = string.Format("1.{1}{0}2.{2}{0}3.{3}", Environment.NewLine,GameDataModule.CellSecondStepOne,
                GameDataModule.CellSecondStepTwo, GameDataModule.CellSecondStepThree);
        }
        #endregion
        #region 回调函数
        #endregion
        #region 事件函数
        #endregion
    }
}
