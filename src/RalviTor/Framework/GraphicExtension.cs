/*
 * Sets the alpha of a UI Graphic's color and returns the graphic for chaining.
 */
using UnityEngine;
using UnityEngine.UI;

namespace RalviTor.Framework
{
    /// <summary>
    /// <see cref="UnityEngine.UI.Graphic"/>支持链式编程的扩展方法
    /// </summary>
    public static class GraphicExtension
    {
        /// <summary>
        /// 设置<see cref="UnityEngine.UI.Graphic"/>颜色的alpha值
        /// </summary>
        public static T ColorAlpha<T>(this T selfGraphic, float alpha) where T : UnityEngine.UI.Graphic
        {
            // Color is a struct, so it is copied, changed and assigned back; changing only the
            // copy would leave the graphic unchanged.
            Color c = selfGraphic.color;
            c.a = alpha;
            selfGraphic.color = c;
            return selfGraphic;
        }
    }
}
