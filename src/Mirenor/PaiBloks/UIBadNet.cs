/*
 * Network page whose overrides only get UIBadNetComponents and the typed page data, and otherwise
 * pass through to the base class. It registers no UI events and handles no messages.
 */
using RalviTor.Framework;
using RalviTor.Core;
using UnityEngine;
using UnityEngine.UI;

namespace Mirenor.PaiBloks
{
    /// <summary>
    /// 网络
    /// </summary>
    public class UIBadNetData : UIPageData
    {

    }

    /// <summary>
    /// 网络
    /// </summary>
    public class UIBadNet : PTUIBehaviour
    {
        // 感知玩家界面组件 
        private UIBadNetComponents mUIComponents = null;

        // UI数据
        private UIBadNetData mData;

        protected override void InitUI(IUIData uiData = null)
        {
            mUIComponents = GetComponent<UIBadNetComponents>();

            // mData is null when the page opens without data or with a data type other than
            // UIBadNetData.
            mData = uiData as UIBadNetData;
        }
        /// <summary>
        /// 处理消息
        /// </summary>
        /// <param name="eventId"></param>
        /// <param name="msg"></param>
        protected override void ProcessMsg(int eventId, PTMsg msg)
        {
        }
        /// <summary>
        /// 界面UI元素的点击事件
        /// </summary>
        protected override void RegisterUIEvent()
        {


        }

        protected override void OnShow()
        {
            base.OnShow();
        }

        protected override void OnHide()
        {
            base.OnHide();
        }

        protected override void OnClose()
        {
            base.OnClose();
        }

        /// <summary>
        /// 在编辑界面Log
        /// </summary>
        /// <param name="content"></param>
        private void ShowLog(string content)
        {
            // Adds a fixed tag so this page's log lines can be told apart.
            Debug.Log("[ UIBadNet:]" + content);
        }


    }
}
