/*
 * Holds the Inspector-assigned widgets for the two-step explanation dialog driven by
 * UICellExplain. These are a prompt panel with OK and Explain buttons, and an explanation panel
 * with a title and text for each step plus navigation buttons. Clear nulls every reference.
 */
using UnityEngine;
using UnityEngine.UI;
namespace Mirenor.PaiBloks
{
    /// <summary>
    /// UI组件挂载器
    /// </summary>
    public class UICellExplainComponents : MonoBehaviour
    {
        [SerializeField]
        public RawImage PromptPlane;
        [SerializeField]
        public Button BtnOK;
        [SerializeField]
        public Button BtnExplain;
        [SerializeField]
        public RawImage ExplainPlane;
        /// <summary>
        /// FirstStepPlane and SecondStepPlane are toggled as a pair by UICellExplain, so only one
        /// step is active at a time.
        /// </summary>
        [SerializeField]
        public Image FirstStepPlane;
        [SerializeField]
        public Text FirstStepTitle;
        [SerializeField]
        public Text FirstStepText;
        [SerializeField]
        public Button BtnNext;
        [SerializeField]
        public Image SecondStepPlane;
        [SerializeField]
        public Text SecondStepTitle;
        [SerializeField]
        public Text SecondStepText;
        [SerializeField]
        public Button BtnReScan;
        [SerializeField]
        public Button BtnComplete;
        [SerializeField]
        public Button BtnPrevious;
        [SerializeField]
        public Button BtnCancle;
        #region 系统函数
        /// <summary>
        /// 清理并释放
        /// </summary>
        public void Clear()
        {
            // Only clears these fields; the UI objects themselves remain in the scene.
            PromptPlane=null;
			BtnOK=null;
			BtnExplain=null;
			ExplainPlane=null;
			FirstStepPlane=null;
			FirstStepTitle=null;
			FirstStepText=null;
			BtnNext=null;
			SecondStepPlane=null;
			SecondStepTitle=null;
			SecondStepText=null;
			BtnReScan=null;
			BtnComplete=null;
			BtnPrevious=null;
			BtnCancle=null;
        }
        #endregion
        #region 自定义函数
        #endregion
        #region 回调函数
        #endregion
        #region 事件函数
        #endregion
    }
}
