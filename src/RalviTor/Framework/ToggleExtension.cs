/*
 * Adds a handler to a Toggle's onValueChanged event.
 */
using UnityEngine.Events;
using UnityEngine.UI;

namespace RalviTor.Framework
{
    /// <summary>
    /// <see cref="UnityEngine.UI.Toggle"/>扩展方法
    /// </summary>
    public static class ToggleExtension
    {
        /// <summary>
        /// 为<see cref="UnityEngine.UI.Toggle"/>注册一个ValueChangedEvent
        /// </summary>
        public static void RegOnValueChangedEvent(this Toggle selfToggle, UnityAction<bool> onValueChangedEvent)
        {
            // AddListener adds and does not replace, so registering the same handler twice makes
            // it run twice per change.
            selfToggle.onValueChanged.AddListener(onValueChangedEvent);
        }
    }
}
