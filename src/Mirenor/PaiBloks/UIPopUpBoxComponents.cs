/*
 * Holds inspector-set references to the parts of a popup box: a dimming background, the box image,
 * a yes/no button pair and a single OK button (each with its label text), and the title and hint
 * texts, so they can all be reached through one component.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
using UnityEngine.EventSystems;

namespace Mirenor.PaiBloks
{
    /// <summary>
    /// 弹窗组件
    /// </summary>
    public class UIPopUpBoxComponents :MonoBehaviour
    {
        [SerializeField]
        public Image Bg;                                //遮罩底图

        [SerializeField]
        public Image PopUpBox;                          //弹窗框

        [SerializeField]
        public Button BtnYes;                           //确定按钮

        [SerializeField]
        public Text YesText;                            //确定按钮上文字

        [SerializeField]
        public Button BtnNo;                            //取消按钮

        [SerializeField]
        public Text NoText;                             //取消按钮上文字

        /// <summary>
        /// A one-button confirm, separate from the yes/no pair.
        /// </summary>
        [SerializeField]
        public Button BtnOK;                            //确认按钮

        [SerializeField]
        public Text OKText;                             //确认按钮上文字

        [SerializeField]
        public Text Title;                              //标题

        [SerializeField]
        public Text Hint;                               //提示

        /// <summary>
        /// Only drops this component's references. The scene objects are not destroyed or hidden,
        /// and any listeners already on the buttons stay attached.
        /// </summary>
        public void Clear()
        {
            Bg = null;
            PopUpBox = null;
            BtnYes = null;
            YesText = null;
            BtnNo = null;
            NoText = null;
            BtnOK = null;
            OKText = null;
            Title = null;
            Hint = null;
        }
    }
}
