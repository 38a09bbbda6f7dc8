/*
 * Holds the Inspector-assigned references for a car-unlock view: a start button, two disclaimer
 * tip images with their description texts, and a series image. Clear drops every one of these
 * references.
 */
using UnityEngine;
using UnityEngine.UI;
namespace Mirenor.PaiBloks
{
    /// <summary>
    /// UI组件挂载器
    /// </summary>
    public class UICarUnlockComponents : MonoBehaviour
    {
        [SerializeField]
        public Button BtnStart;
        [SerializeField]
        public Image DisclaimerTip;
        [SerializeField]
        public Text TextDes;
        [SerializeField]
        public Image DisclaimerTip4Type;
        [SerializeField]
        public Image SeriesImg;
        [SerializeField]
        public Text TextDes4Type;
        #region 系统函数
        /// <summary>
        /// 清理并释放
        /// </summary>
        public void Clear()
        {
            // Only nulls these fields; the referenced objects themselves are not destroyed here.
            BtnStart=null;
			DisclaimerTip=null;
			TextDes=null;
			DisclaimerTip4Type=null;
			SeriesImg=null;
			TextDes4Type=null;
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
