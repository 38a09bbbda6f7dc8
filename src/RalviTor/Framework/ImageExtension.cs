/*
 * Sets an Image's fillAmount and returns the image for chaining.
 */
using UnityEngine.UI;

namespace RalviTor.Framework
{
    /// <summary>
    /// <see cref="UnityEngine.UI.Image"/>用于链式编程的扩展方法
    /// </summary>
    public static class ImageExtension
    {
        /// <summary>
        /// 设置<see cref="UnityEngine.UI.Image"/>的FillAmount属性
        /// </summary>
        public static Image FillAmount(this Image selfImage, float fillamount)
        {
            selfImage.fillAmount = fillamount;
            return selfImage;
        }
    }
}
