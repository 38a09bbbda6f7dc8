/*
 * Holds a page's back button and indicator image references, and Clear nulls both without
 * destroying the objects.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Mirenor.PaiBloks
{
    /// <summary>
    /// 返回箭头和指示器组件类
    /// </summary>
    public class UIBackIndicatorComponents : MonoBehaviour
    {

        [SerializeField]
        public Button BtnBack;             //返回按钮

        [SerializeField]
        public Image ImgIndicator;             //指示器

        /// <summary>
        /// 注销
        /// </summary>
        public void Clear()
        {
            BtnBack = null;
            ImgIndicator = null;
        }
    }

}
