/*
 * Chainable helpers that turn a Selectable's interactable flag on or off, or remove its transition
 * effect.
 */
using UnityEngine.UI;

namespace RalviTor.Framework
{
    /// <summary>
    /// <see cref="UnityEngine.UI.Selectable"/>扩展方法
    /// </summary>
    public static class SelectableExtension
    {
        /// <summary>
        /// 使<see cref="UnityEngine.UI.Selectable"/>可交互
        /// </summary>
        public static T EnableInteract<T>(this T selfSelectable) where T : UnityEngine.UI.Selectable
        {
            selfSelectable.interactable = true;
            return selfSelectable;
        }

        /// <summary>
        /// 使<see cref="UnityEngine.UI.Selectable"/>不可交互
        /// </summary>
        public static T DisableInteract<T>(this T selfSelectable) where T : UnityEngine.UI.Selectable
        {
            selfSelectable.interactable = false;
            return selfSelectable;
        }

        /// <summary>
        /// 取消<see cref="UnityEngine.UI.Selectable"/>的渐变效果
        /// </summary>
        public static T CancalAllTransitions<T>(this T selfSelectable) where T : UnityEngine.UI.Selectable
        {
            // With Transition.None the control shows no visual change on hover, press or disable.
            selfSelectable.transition = Selectable.Transition.None;
            return selfSelectable;
        }
    }
}
