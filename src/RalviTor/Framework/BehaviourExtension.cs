/*
 * Extension methods that enable or disable any Behaviour and return it, so more calls can follow
 * in one expression.
 */
namespace RalviTor.Framework
{
    /// <summary>
    /// <see cref="UnityEngine.Behaviour"/>用于链式编程的扩展方法
    /// </summary>
    public static class BehaviourExtension
    {
        /// <summary>
        /// 将<see cref="UnityEngine.Behaviour"/>的enabled设置为true
        /// </summary>
        public static T Enable<T>(this T selfBehaviour) where T : UnityEngine.Behaviour
        {
            // Returning the same instance allows chains such as button.Enable().DisableInteract().
            selfBehaviour.enabled = true;
            return selfBehaviour;
        }

        /// <summary>
        /// 将<see cref="UnityEngine.Behaviour"/>的enabled设置为false
        /// </summary>
        public static T Disable<T>(this T selfBehaviour) where T : UnityEngine.Behaviour
        {
            selfBehaviour.enabled = false;
            return selfBehaviour;
        }
    }
}
